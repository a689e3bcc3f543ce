/*
 * Holds the state for a VSS backup job: a VSSUtility instance, directory paths, error text and the
 * backup level. It derives from MarshalByRefObject, so callers in another application domain use
 * it through a proxy.
 */
using System;
using System.ServiceProcess;
using Ralmeno.Common;
using Ralmeno.SPFarm;

namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 117317 $")]
    public class VssBackupWorker:MarshalByRefObject
    {
        // These are the Win32 error code for file not found or access denied.
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;
        private VSSUtility vssBackup = null;
        private string VssRootDir = null;
        private string PlanDir = null;
        private string Error = null;
        private string mErrorMess = null;
        private string DbDir=null;
        private string VssWorkDir=null;
        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until it is assigned.
        /// </summary>
        private BackupLevels backupLevel;
    }
}
