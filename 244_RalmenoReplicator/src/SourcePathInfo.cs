/*
 * Describes one source path: site path, sub path, folder flag and level, starting at 0.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public class SourcePathInfo
    {
        public string mSourceSitePath = null;
        public string mSubPath = null;
        public bool isFolder;
        public int level = 0;
    }
}
