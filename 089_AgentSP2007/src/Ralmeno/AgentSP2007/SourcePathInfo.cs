/*
 * Plain data for one source path: its level, a folder flag and two paths.
 */
namespace Ralmeno.AgentSP2007
{
    public class SourcePathInfo
    {
        public int level;
        public bool isFolder;
        public string mSubPath;
        public string mSourceSitePath;
    }
}
