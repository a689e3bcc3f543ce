/*
 * Pairs a search service application name with an integer status; AveSearchQuery keeps a list of
 * these.
 */
namespace Ralmeno.AgentSP2010
{
    public class SSPStatus
    {
        public string sspName;
        public int status;
    }
}
