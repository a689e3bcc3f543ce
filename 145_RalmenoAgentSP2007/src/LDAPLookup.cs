/*
 * Declares Windows interop for account and workstation queries: LookupAccountSid from advapi32,
 * and NetWkstaUserGetInfo with NetApiBufferFree from Netapi32, plus the WKSTA_USER_INFO_1 layout
 * and SID_NAME_USE values they use. Instance fields hold the logon domain, server and other
 * domains, a search root, an XmlDocument with an element node, and output XML exposed read-only as
 * ReXml.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.DirectoryServices;
using System.Xml;
using System.Data.SqlClient;

using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security.Principal;

using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    public class LDAPLookup
    {
        #region //Netapi32.dll

        /// <summary>
        /// Sequential Unicode layout mirrors the native level 1 record, so Marshal.PtrToStructure
        /// can read the buffer returned by NetWkstaUserGetInfo with level 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WKSTA_USER_INFO_1
        {
            public string wkui1_username;
            public string wkui1_logon_domain;
            public string wkui1_oth_domains;
            public string wkui1_logon_server;
        }

        /// <summary>
        /// The numeric values match the native SID_NAME_USE, not the order of declaration.
        /// LookupAccountSid writes one of them into peUse.
        /// </summary>
        public enum SID_NAME_USE : int
        {
            SidTypeAlias = 4,
            SidTypeComputer = 9,
            SidTypeDeletedAccount = 6,
            SidTypeDomain = 3,
            SidTypeGroup = 2,
            SidTypeInvalid = 7,
            SidTypeUnknown = 8,
            SidTypeUser = 1,
            SidTypeWellKnownGroup = 5,
        }

        /// <summary>
        /// cbName and cbDomainName are in-out character counts. If a buffer is too small, the call
        /// returns false and sets them to the size needed, and SetLastError makes the error code
        /// available through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LookupAccountSid(
          String SystemName,
          Byte[] bSid,
          System.Text.StringBuilder Name,
          ref Int32 cbName,
          System.Text.StringBuilder DomainName,
          ref Int32 cbDomainName,
          ref SID_NAME_USE peUse);

        [DllImport("Netapi32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int NetWkstaUserGetInfo(
        [MarshalAs(UnmanagedType.LPWStr)] string reserved,
        int level,
        out IntPtr bufptr);

        /// <summary>
        /// Buffers handed out by NetWkstaUserGetInfo are system-allocated and must be released with
        /// this call, not with Marshal.FreeHGlobal.
        /// </summary>
        [DllImport("Netapi32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int NetApiBufferFree(
          IntPtr Buffer);

        # endregion

        #region field
        private string commonName;
        private string logondomain;
        private string logonserver;
        private string othdomain;
        string curdomain;
        string SearchRoot;
        private bool t1;
        private string type;
        private string mtype;
        private string action;
        private XmlDocument doc;
        XmlElement tNode;
        private string OutXml;

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        string inDomain = "";

        #endregion

        #region class interface
        private static EvtaBex mLog;
        
        public string ReXml
        {
            get { return OutXml; }
        }
        #endregion
    }
}
