using Ralmeno.AgentSP2007;

using System.IO;
using Ralmeno.Common;
using System.Xml;

namespace Ralmeno.AgentSP2007
{
    internal class LivelinkStage
    {
        /// <summary>
        /// The codes follow the Win32 system error numbers, so a Win32 result can be compared with
        /// them directly. 0 means success.
        /// </summary>
        public const int NO_ERROR = 0;

        /// <summary>
        /// Network access is denied.
        /// </summary>
        public const int ERROR_ACCESS_DENIED = 5;

        /// <summary>
        /// Local device name is already in use.
        /// </summary>
        public const int ERROR_ALREADY_ASSIGNED = 85;

        /// <summary>
        /// Win32 code 66: the network resource type is not correct.
        /// </summary>
        public const int ERROR_BAD_DEV_TYPE = 66;

        /// <summary>
        /// Network bad device.
        /// </summary>
        public const int ERROR_BAD_DEVICE = 1200;

        /// <summary>
        /// Network name is invalid (host could not be found).
        /// </summary>
        public const int ERROR_BAD_NET_NAME = 67;

        /// <summary>
        /// Network bad profile.
        /// </summary>
        public const int ERROR_BAD_PROFILE = 1206;

        /// <summary>
        /// Network bad provider.
        /// </summary>
        public const int ERROR_BAD_PROVIDER = 1204;

        /// <summary>
        /// Network is busy.
        /// </summary>
        public const int ERROR_BUSY = 170;

        /// <summary>
        /// Win32 code 1223: the operation was cancelled by the user.
        /// </summary>
        public const int ERROR_CANCELLED = 1223;

        /// <summary>
        /// Win32 code 1205: the network connection profile could not be opened.
        /// </summary>
        public const int ERROR_CANNOT_OPEN_PROFILE = 1205;

        /// <summary>
        /// User (or process) has already tried to connect to a network resource, and a remembered connection still exists.
        /// </summary>
        public const int ERROR_DEVICE_ALREADY_REMEMBERED = 1202;

        /// <summary>
        /// There is an extended error.
        /// </summary>
        public const int ERROR_EXTENDED_ERROR = 1208;

        /// <summary>
        /// Win32 code 86: the network password is not correct.
        /// </summary>
        public const int ERROR_INVALID_PASSWORD = 86;

        /// <summary>
        /// Win32 code 1203: no network provider accepted the given path.
        /// </summary>
        public const int ERROR_NO_NET_OR_BAD_PATH = 1203;

        /// <summary>
        /// Path is bad.
        /// </summary>
        public const int ERROR_NO_NET_OR_BAD_PATH_08 = 55;

        /// <summary>
        /// Logon failure: unknown user name or bad password.
        /// </summary>
        public const int ERROE_LOGON_FAILURE = 1326;

        /// <summary>
        /// Value 2202 is outside the 0–1999 Win32 error range and comes from the network management
        /// error set instead.
        /// </summary>
        public const int ERROR_INVALID_USER = 2202;

        /// <summary>
        /// Win32 code 1219 is returned for a second connection to a server under different
        /// credentials.
        /// </summary>
        public const int ERROR_ALREADY_EXIST = 1219;

        private static EvtaBex mLog;

        #region Private Parameters

        private XmlDocument doc;

        private string mStagingLocation;

        private bool testPath;

        private string mUserName;

        private string mPassword;

        private string mWorkDir;

        #endregion Private Parameters
    }
}
