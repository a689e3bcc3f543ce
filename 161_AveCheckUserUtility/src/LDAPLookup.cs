/*
 * Directory-based account lookup. LDAPLookup implements IAccountManager through
 * System.DirectoryServices and keeps a static set of DirectorySearcher objects, one per DomainInfo
 * key, shared by all callers. It can also turn a binary SID into account and domain names through
 * the Win32 LookupAccountSid call. LDAPChecker and LocalChecker implement ICheckExist over a
 * DirectorySearcher and a DirectoryEntry respectively.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.SharePoint;
using System.DirectoryServices;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using System.Runtime.InteropServices;

namespace AveCheckUserUtility
{
    public partial class LDAPLookup : IAccountManager
    {
        #region Properties
        public enum SID_NAME_USE
        {
            /// <summary>
            /// Numbering starts at 1 to match the Win32 values, so SidTypeGroup is 2 and
            /// SidTypeComputer is 9.
            /// </summary>
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }
        private static EvtaBex mLog;
        private static object lockHelper;
        /// <summary>
        /// Nullable, so it has three states: null, true and false.
        /// </summary>
        private static bool? mHasErrorTrustDomains;

        private bool mInitCompleted;

        /// <summary>
        /// Keys are DomainInfo structs, so two keys match only when all three strings are equal.
        /// </summary>
        private static Dictionary<DomainInfo, DirectorySearcher> mTrustsSearchers;

        public bool InitCompleted
        {
            get { return mInitCompleted; }
            set { mInitCompleted = value; }
        }

        public bool IsEnable
        {
            get { return mADEnable; }
        }

        private static LDAPLookup mInstance;

        /// <summary>
        /// cbName and cbDomainName carry buffer sizes in and out, and peUse receives the account
        /// kind. SetLastError lets Marshal.GetLastWin32Error read the failure code after a false
        /// return.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LookupAccountSid
            (string SystemName,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1,
                SizeParamIndex = 2)]
        byte[] bSid,
            StringBuilder Name,
            ref int cbName,
            StringBuilder DomainName,
            ref int cbDomainName,
            ref SID_NAME_USE peUse);

        #endregion
    }

    #region LDAPChecker
    public partial class LDAPChecker : ICheckExist
    {
        #region Properties
        
        private DirectorySearcher mSearcher;
        #endregion

        
    }

    public partial class LocalChecker : ICheckExist
    {
        #region Properties
        private DirectoryEntry mChecker;
        #endregion
    }
    #endregion
}
