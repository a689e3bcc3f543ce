/*
 * Ties a profile to an index agent and a local path.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class IndexLocation
    {
        public string mProfileName;      
        public SPAgentInfo mIndexSPAgentInfo;  
        public string mLocalPath;
    }
}
