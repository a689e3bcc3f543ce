/*
 * Per-folder settings: a folder name, lists of special files and user folders, and an
 * include-all-subfiles flag.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    public class SpecialBackupConfig
    {
        public string FolderName;
        public List<string> SpecialFileList;
        public List<string> UserFolderList;
        public bool IncludeAllSubFiles;
    }
}
