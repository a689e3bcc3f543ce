/*
 * Integer result codes, led by NO_ERROR = 0, that a returned status can be compared against, plus
 * a static EvtaBex and the user name and password held per instance. Each code is a public const,
 * so callers compare against these names and not against the bare numbers.
 */
using Ralmeno.Common;

namespace DocAveLiveLinkReader
{
    class LivelinkTestLocation
    {
        public const int NO_ERROR = 0;
        public const int ERROR_ACCESS_DENIED = 5;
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
        /// <summary>
        /// Two codes, 1203 and 55, share the no-net-or-bad-path name, so a check for that case has
        /// both to match.
        /// </summary>
        public const int ERROR_NO_NET_OR_BAD_PATH_08 = 55;
        public const int ERROE_LOGON_FAILURE = 1326;
        public const int ERROR_INVALID_USER = 2202;
        public const int ERROR_ALREADY_EXIST = 1219;
        #region properties
        private static EvtaBex mLog;
        private string mUserName;
        private string mPassword;
        #endregion
    }
}
