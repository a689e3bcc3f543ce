/*
 * Declares four classes that hold only static state: a log handle and error text in each, a crypto
 * helper in two, and, in the first, Win32 imports for logging on a user and resolving an account
 * name. None has method bodies; they serve as holders for fields and import declarations.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ServiceProcess;
using System.DirectoryServices;
using System.Data.SqlClient;
using Microsoft.SharePoint; 
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.Taxonomy;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;

using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDR2010Action
{
    [AveVersion("$Revision: 115022 $")]
    class SPDRSPSAction
    {
        static EvtaBex mLog;
        /// <summary>
        /// All of these start as String.Empty except arg, which has no initializer and so starts as
        /// null.
        /// </summary>
        public static string arg, ready = String.Empty, user = String.Empty, password = String.Empty, merr = string.Empty, serverRequestFile = String.Empty;
        static string online = String.Empty;
        static AveCrypto cryptopass;
        public static bool keepMirrorSession = false;
        #region Log On User

        /// <summary>
        /// SetLastError lets the caller read the Win32 error code after a false return; the logon
        /// token comes back through phToken.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool LogonUser(String lpszUsername,
                 String lpszDomain, String lpszPassword, int dwLogonType,
                 int dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// cbsid and cbdomainLength are in/out buffer sizes; with buffers too small the call fails
        /// and writes back the sizes it needs.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool LookupAccountName(
        string lpSystemName, string lpAccountName,
        IntPtr psid, ref int cbsid, StringBuilder domainName,
        ref int cbdomainLength, ref int use);
        #endregion

    }
    /// <summary>
    /// SSO and SSP each keep a private log handle and error string that no other class can reach.
    /// </summary>
    [AveVersion("$Revision: 103700 $")]
    class SSO
    {
        static EvtaBex mLog;
        static string merr;
    }
    [AveVersion("$Revision: 103700 $")]
    class SSP
    {
        static EvtaBex mLog;
        static string merr;
    }
    [AveVersion("$Revision: 103700 $")]
    class WebApp
    {
        static EvtaBex mLog;
        /// <summary>
        /// Both public strings start empty, so readers see String.Empty rather than null until
        /// something assigns them.
        /// </summary>
        public static string boffline = String.Empty, mmerr = string.Empty;
        private static AveCrypto cryptopass;
    }
}
