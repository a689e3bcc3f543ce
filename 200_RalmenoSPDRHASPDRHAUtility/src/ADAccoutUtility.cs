/*
 * Declares the advapi32 entry points that log a user on to get a token handle, and that look up an
 * account's security identifier and domain name. On failure each returns false and records the
 * Win32 error, which Marshal.GetLastWin32Error reads.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 103700 $")]
    public class ADAccoutUtility
    {
        private static EvtaBex mLog;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool LookupAccountName(string lpSystemName, string lpAccountName, IntPtr psid, ref int cbsid, StringBuilder domainName, ref int cbdomainLength, ref int use);
    }
}
