/*
 * Declares the Win32 LookupAccountSid import and its SID_NAME_USE result codes. It also holds
 * static state shared by every instance: a logger, a domain searcher, a dictionary of trust
 * searchers keyed by string, a trust-domain error flag and a single stored instance.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.SharePoint.Administration;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    public partial class LDAPSPLookup : IAccountManager
    {
        /// <summary>
        /// cbName and cbDomainName give the buffer sizes in characters and are updated by the call.
        /// SetLastError keeps the failure code for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool
        LookupAccountSid(
            string SystemName,
            byte[] bSid,
            System.Text.StringBuilder Name,
            ref int cbName,
            System.Text.StringBuilder DomainName,
            ref int cbDomainName,
            ref SID_NAME_USE peUse);

        /// <summary>
        /// These values must equal the Win32 SID_NAME_USE codes, because the native call writes
        /// them into peUse.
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

        static EvtaBex mLog = EvtaBex.GetLogger(WorkingContext.AgentCommon);
        static bool mHasErrorTrustDomains = false;
        static DirectorySearcher mDomainSearcher;
        static Dictionary<string, DirectorySearcher> mTrustsSearchers;
        static private LDAPSPLookup mInstance;
    }
}
