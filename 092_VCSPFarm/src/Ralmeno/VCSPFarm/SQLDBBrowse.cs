/*
 * Declares the SQL database browser's state. It keeps two sets of server, database and credential
 * fields, a backup node XML string, a space figure and a file location. It also holds a TDP
 * command, a disk free-space import and Win32 error code constants.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    internal partial class SQLDBBrowse : IBrowseProcess, IDisposable
    {
        /// <summary>
        /// The Win32 call fills the three byte counts through the ref parameters and returns
        /// nonzero on success, so callers must check the return value before using the counts.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern int GetDiskFreeSpaceEx(string directoryPath, ref Int64 userSpace, ref Int64 totalSpace, ref Int64 freeSpace);

        /// <summary>
        /// These values are Win32 system error codes, used to compare against the result of native
        /// network and drive calls.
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


        private static EvtaBex mLog;
        private string mSessionId;
        private AveMQClient mClient;
        private string mMessage;
        private string errMsg;

        /// <summary>
        /// The first set of fields names the main database connection.
        /// </summary>
        private string dbServer;
        private string dbName;
        private string dbUser;
        private string dbPassword;

        /// <summary>
        /// The fields with the s prefix name a second server and database, each with its own
        /// credentials.
        /// </summary>
        private string sdbServer;
        private string sdbName;
        private string sdbUser;
        private string sdbPassword;

        private string backupNodeXml;

        /// <summary>
        /// The space figure is a double, so byte counts stored in it lose exact precision at very
        /// large sizes.
        /// </summary>
        private double Space;
        private string fileLocation;
        private static AveCrypto cryptopass = new AveCrypto();
        private TDPCommand tdpCommand;

    }
}
