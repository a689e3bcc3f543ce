/*
 * Holds the state of a SQL database browse process: session and message-queue client, two sets of
 * server, database, user and password settings, XML for database and backup nodes, a space figure,
 * a file location and a TDPCommand. It also declares Win32 network error codes and imports
 * GetDiskFreeSpaceEx from Kernel32, which fills free and total disk space for a given directory.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Net.Security;
using System.Security.Principal;
using Ralmeno.Common;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Ralmeno.VCSPFarm
{   
    partial class SQLDBBrowse : IBrowseProcess
    {
        /// <summary>
        /// Values follow Win32 system error codes, so a code returned by a network connection call
        /// can be compared to these names directly; 0 means success.
        /// </summary>
        public const int NO_ERROR = 0;
        public const int ERROR_ACCESS_DENIED = 5;
        public const int ERROR_DEV_NOT_EXIST = 55;
        public const int ERROR_ALREADY_ASSIGNED = 85;
        public const int ERROR_BAD_DEV_TYPE = 66;
        public const int ERROR_BAD_DEVICE = 1200;
        public const int ERROR_BAD_NET_NAME = 67;
        public const int ERROR_BAD_PROFILE = 1206;
        public const int ERROR_BAD_PROVIDER = 1204;
        public const int ERROR_BUSY = 170;
        public const int ERROR_CANCELLED = 1223;
        public const int ERROR_CANNOT_OPEN_PROFILE = 1205;
        public const int ERROR_DEVICE_ALREADY_REMEMBERED = 1202;
        public const int ERROR_EXTENDED_ERROR = 1208;
        public const int ERROR_INVALID_PASSWORD = 86;
        public const int ERROR_NO_NET_OR_BAD_PATH = 1203;
        public const int ERROE_LOGON_FAILURE = 1326;
        public const int ERROR_INVALID_USER = 2202;
        public const int ERROR_ALREADY_EXIST = 1219;
        private static EvtaBex mLog = EvtaBex.Instance;
        private string mSessionId;
        private AveMQClient mClient = null;
        private string mMessage;
        private string errMsg = string.Empty;
        private string dbServer = string.Empty;
        private string dbName = string.Empty;
        private string dbUser = string.Empty;
        private string dbPassword = string.Empty;
        /// <summary>
        /// A second set of server, database, user and password settings, kept apart from the
        /// dbServer group.
        /// </summary>
        private string sdbServer = string.Empty;
        private string sdbName = string.Empty;
        private string sdbUser = string.Empty;
        private string sdbPassword = string.Empty;
        private List<string> dbNodeXmls =new List<string>();
        private string backupNodeXml = string.Empty;
        private double Space;
        private string fileLocation;
        static AveCrypto cryptopass = new AveCrypto();
        TDPCommand tdpCommand;

        /// <summary>
        /// The three long values are passed by reference and filled in bytes: space available to
        /// the caller, total size, and total free space, which can exceed the caller's share under
        /// disk quotas.
        /// </summary>
        [DllImport("Kernel32.dll")]
        //磁盘剩余空间的获取，返回值： 0=Error，1=OK，Like SUCCEEDED(hresult)
        public extern static int GetDiskFreeSpaceEx(string directoryPath, ref long userSpace, ref long totalSpace, ref long freeSpace);
    }
}
