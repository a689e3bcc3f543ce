/*
 * Pairs a source site URL with a sub-path; both start null.
 */
namespace Ralmeno.AgentSP2007
{
    public class SourcePathInfo
    {
        public string mSourceSitePath = null;                //源SITE的URL
        public string mSubPath = null;
    }
}
