/*
 * Holds shared static state, public strings and two flags that any code in the assembly can read
 * or overwrite, and declares the advapi32 LogonUser and LookupAccountName imports.
 */
using System;
using System.Security.Principal;
using System.Text;
using System.Security.Permissions;
using System.ServiceProcess;
using Ralmeno.Common;
using Microsoft.SharePoint;
using System.DirectoryServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Runtime.InteropServices;
using System.Xml.XPath;
using Microsoft.SharePoint.Administration;


namespace Ralmeno.SPDR2007HA
{
    [AveVersion("$Revision: 119625 $")]
    internal class SPDRSPSAction
    {
        public static string arg = null;

        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(SPDRSPSAction));
        private static string online = "";
        public static string ready = "";
        public static string user = "";
        public static string password="";
        public static string merr = "";
        public static string serverRequestFile = null;
        private static AveCrypto cryptopass;

        /// <summary>
        /// Static, so a change made by one caller is seen by every later one.
        /// </summary>
        public static bool keepMirrorSession = true;
        public static bool addReadOnlyDb = false;

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error explain a false return; on success the token
        /// comes back through phToken.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, 
                int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// cbsid and cbdomainLength pass buffer sizes in and return the required sizes, which
        /// allows a sizing call before allocating.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool LookupAccountName(
            string lpSystemName, string lpAccountName,
            IntPtr psid, ref int cbsid, StringBuilder domainName, ref int cbdomainLength, ref int use);
    }
}
