/*
 * Declares a restore class holding a shared static log, config and flag, a configuration class of
 * job, directory, session and host fields, and a worker class with error strings, a static monitor
 * interval and a Win32 disk-space call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

using Ralmeno.Common;

using Ralmeno.Commvault;
using RalmenoVDI;
using System.Data.SqlClient;

namespace Ralmeno.VCSPFarm 
{
    [AveVersion("$Revision: 123874 $")]
    public class AveSPFarm2007DbRestore
    {
        private static EvtaBex mLog;
        private static DbRestoreConfig mConfig;
        private static bool KillKeepAliveThred;
    }
    [AveVersion("$Revision: 106755 $")]
    class DbRestoreConfig
    {
        private EvtaBex mLog;

        public string JobId;
        public string WorkingDir;
        public string JobDir;
        public string TempDir;
        public string DBDir;
        public Guid SessionId;
        public string ProxyHost;
        public int ProxyPort;
        public string TargetHost;
        public int TargetPort;
        public bool AddControlUserToDbo;
    }
    class DbRestoreWorker
    {
        private EvtaBex mLog;
        private DbRestoreConfig mConfig;

        /// <summary>
        /// Read once when the class is first used; a missing setting converts to 0, while
        /// non-numeric text throws and the type cannot load.
        /// </summary>
        private static int monitorQuitInterval=Convert.ToInt32(FilterMng.GetSingleApplicationConfig("MonitorQuitInterval"));
        private string mError;
        private string mLogError;
        /// <summary>
        /// Returns nonzero on success; the three refs receive bytes free to the caller, total bytes
        /// and total free bytes.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "GetDiskFreeSpaceEx")]
        public static extern Int32 GetDiskFreeSpaceEx(string directoryPath, ref Int64 userSpace, ref Int64 totalSpace, ref Int64 freeSpace);
    }
}
