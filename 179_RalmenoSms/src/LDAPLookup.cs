/*
 * An IAccountManager built on directory searches with shared static state: a logger, a lock
 * object, a cached error flag for trusted domains and a DirectorySearcher per trusted DomainInfo.
 * It also declares LookupAccountSid with its SID_NAME_USE result type.
 */
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace Ralmeno.Sms
{
    public partial class LDAPLookup : IAccountManager
    {
        private static EvtaBex mLog;

        private static object lockHelper;

        /// <summary>
        /// Nullable, so it also has an unset state distinct from true and false.
        /// </summary>
        private static bool? mHasErrorTrustDomains;

        private bool mInitCompleted;

        private static Dictionary<DomainInfo, DirectorySearcher> mTrustsSearchers;

        private static LDAPLookup mInstance;

        /// <summary>
        /// Mirrors the Windows SID_NAME_USE values, starting at 1 for SidTypeUser and counting up
        /// to 9 for SidTypeComputer.
        /// </summary>
        public enum SID_NAME_USE
        {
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

        public bool InitCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        public bool IsEnable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// cbName and cbDomainName pass the StringBuilder capacities in characters; when a buffer
        /// is too small the call returns false and writes the required sizes back.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static extern bool LookupAccountSid(
            string SystemName, byte[] bSid,
            StringBuilder Name, ref int cbName,
            StringBuilder DomainName,
            ref int cbDomainName,
            ref SID_NAME_USE peUse
        );
    }
}
