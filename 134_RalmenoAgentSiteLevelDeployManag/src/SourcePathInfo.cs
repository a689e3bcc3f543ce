/*
 * Holds one source path: the source site path, a sub path, a folder flag and a level.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 103703 $")]
    public class SourcePathInfo
    {
        public string mSourceSitePath;
        public string mSubPath;
        public bool isFolder;
        public int level;
    }
}
