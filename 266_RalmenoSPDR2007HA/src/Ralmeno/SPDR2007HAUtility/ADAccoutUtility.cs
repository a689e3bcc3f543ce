/*
 * Declares private advapi32 imports to log a user on and to look up an account name, next to a
 * static EvtaBex reference.
 */
using System;
using System.Text;
using System.DirectoryServices;
using Ralmeno.Common;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Ralmeno.SPDR2007HAUtility
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class ADAccoutUtility
    {
        private static EvtaBex mLog = EvtaBex.Instance;

        #region Import Method
        /// <summary>
        /// On success phToken receives a handle that the caller must close; SetLastError lets
        /// Marshal.GetLastWin32Error explain a false return.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// If a buffer is too small the call fails and reports the sizes it needs in cbsid and
        /// cbdomainLength.
        /// </summary>
        [DllImport("advapi32.DLL", SetLastError = true, CharSet=CharSet.Auto)]
        static extern bool LookupAccountName(string lpSystemName, string lpAccountName, IntPtr psid, ref int cbsid, System.Text.StringBuilder domainName, 
                ref int cbdomainLength, ref int use);
        #endregion
    }
}
