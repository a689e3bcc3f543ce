/*
 * Answers each request with an error reply naming FileMigratorMessageProcessor and the request
 * type, and reports true for IsCloseNetwork. It also publishes named Windows error codes and a
 * network-share settings structure. Domain, user and password are static, so all instances share
 * one set of values.
 */
using System;
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using Ralmeno.Service.Base;
using AveNetwork20;
using System.Management;
using System.Security.Principal;

namespace Ralmeno.Service.FM
{
    public class FileMigratorMessageProcessor : ISP2010AgentProcessor
    {
        /// <summary>
        /// Named Windows error numbers, for example ERROR_ACCESS_DENIED is 5 and
        /// ERROE_LOGON_FAILURE is 1326, so that returned codes can be compared by name.
        /// </summary>
        public const int NO_ERROR = 0;
        public const int ERROR_ACCESS_DENIED = 5;
        public const int ERROR_BAD_NETPATH = 53;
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

        /// <summary>
        /// A struct, so assigning it copies all five string references, and changing the copy
        /// leaves the original unchanged. mIsNetworkDrive is a string, not a bool.
        /// </summary>
        public struct FileNetShare
        {
            public string mNetWorkDomain;
            public string mNetWorkPassword;
            public string mNetWorkUser;
            public string mNetWorkAddressRoot;
            public string mIsNetworkDrive;
        }
        private const string mBrowserBinaryName = "DocAve.SP2010.FileMigration.Browser.exe";
        private const string mSXBrowserBinaryName = "DocAve.SP2010.StorageXFileMigratorBrowser2010";
        private EvtaBex mLog;
        private AveNetwork mNetwork;
        private bool mIsCloseNetwork;
        /// <summary>
        /// Static and not readonly, so an assignment anywhere changes the value 59 for every
        /// instance.
        /// </summary>
        private static int AGENTTYPE = 59;

        private string mResponseType;
        private string mError = "";
        /// <summary>
        /// Static, so a value set through one instance is seen by all others in the process.
        /// </summary>
        private static string mDomain;
        private static string mUser;
        private static string mPassword;
        /// <summary>
        /// Created once, when the type is first used, and shared by all instances.
        /// </summary>
        private static Ralmeno.Common.AveCrypto cryptopass = new Ralmeno.Common.AveCrypto();
        private static DateTime mTimeOut;
        private AveMessage mBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
    }
}
