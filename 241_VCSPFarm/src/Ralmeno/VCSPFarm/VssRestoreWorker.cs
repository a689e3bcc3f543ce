using System;
using System.ServiceProcess;
using System.Management;

namespace Ralmeno.VCSPFarm
{
    public class VssRestoreWorker:MarshalByRefObject
    {
        // These are the Win32 error code for file not found or access denied.
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;

        /// <summary>
        /// The restore helper and both folders start null until a restore run assigns them.
        /// </summary>
        private VSSUtility vssRestore = null;

        private string VssWorkDir = null;
        private string DbDir = null;
    }
}
