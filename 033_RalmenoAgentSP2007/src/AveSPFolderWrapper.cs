/*
 * Holds a folder's level and whether it needs backup or is already backed up.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 103707 $")]
    public class AveSPFolderWrapper
    {
        public int FolderLevel;
        public bool NeedBackupThisFolder;
        public bool IsCurrentFolderAlreadyBackup;
    }
}
