using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Xml;
using Ralmeno.Common;
using System.Net.Sockets;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;
using System.Web.Security;
using Microsoft.SharePoint.Utilities;
using System.DirectoryServices;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2010
{
    #region Search & LookUp
    public class LookupManager : IAccountManager
    {
        public const string ALLZONES = "(All zones)";
        private static EvtaBex mLog;

        private IAccountManager mFirst;
        private IAccountManager mSecond;

        #region Nest Class
        private class SPLookup
        {
            #region Fields & Propertys
            private List<UserDetail> mResult = new List<UserDetail>();
            private bool mIsSearchDB;
            private string mConnnecString;
            private SqlCommand mCommand;

            private SPWebApplication mWebApplication;

            private string mUserName = string.Empty;
            private bool mIsFind = false;
            private AccountSearchFlag mFlag;
            /// <summary>
            /// Starts null, so it has three states: unset, true and false.
            /// </summary>
            private bool? mIsFBA = null;
            #endregion
        }
        #endregion

        #region IAccountManager Members

        public bool IsEnable
        {
            get;
        }

        #endregion
    }
    #endregion

    #region AD Search
    public class LDAPLookup : IAccountManager
    {
        private static EvtaBex mLog;
        private static object lockHelper = new object();
        /// <summary>
        /// Static, so the state is shared by every instance. It stays null until first set.
        /// </summary>
        private static bool? mHasErrorTrustDomains = null;
        private bool mInitCompleted = false;

        public bool InitCompleted
        {
            get { return mInitCompleted; }
            set { mInitCompleted = value; }
        }

        /// <summary>
        /// Values must match the Win32 SID_NAME_USE numbering, since LookupAccountSid writes them
        /// into peUse.
        /// </summary>
        public enum SID_NAME_USE
        {
            SidTypeAlias = 4,
            SidTypeComputer = 9,
            SidTypeDeletedAccount = 6,
            SidTypeDomain = 3,
            SidTypeGroup = 2,
            SidTypeInvalid = 7,
            SidTypeUnknown = 8,
            SidTypeUser = 1,
            SidTypeWellKnownGroup = 5
        }

        /// <summary>
        /// Unicode, so cbName and cbDomainName count wide characters. Both are in/out: if a buffer
        /// is too small, the call fails and sets them to the size needed. SetLastError lets
        /// Marshal.GetLastWin32Error read the failure code.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LookupAccountSid(string SystemName, byte[] bSid, StringBuilder Name, ref int cbName, StringBuilder DomainName, ref int cbDomainName, ref LDAPLookup.SID_NAME_USE peUse);

        /// <summary>
        /// Trust domain searcher
        /// </summary>
        private static Dictionary<DomainInfo, DirectorySearcher> mTrustsSearchers;

        private static LDAPLookup mInstance = null;

        #region IAccountManager Members

        public bool IsEnable
        {
            get;
        }

        #endregion
    }
    #endregion

    #region FBA Search
    public class FBALookup : IAccountManager
    {
        #region Constructor
        private static FBALookup mInstance;
        private static object lockHelper = new object();

        private static EvtaBex mLog;
        /// <summary>
        /// Keyed by zone, so it holds at most one provider per zone.
        /// </summary>
        private Dictionary<SPUrlZone, MembershipProvider> mProviders = new Dictionary<SPUrlZone, MembershipProvider>();

        private SPWebApplication mWebApplication;
        /// <summary>
        /// Holds "Custom". Static, so one value is shared by all instances.
        /// </summary>
        private static string mZone = SPUrlZone.Custom.ToString();

        #endregion

        #region Property
        public bool IsEnable
        {
            get;
        }
        #endregion
    }
    #endregion
}
