/*
 * Declares Win32 imports and state for account lookups. LookupAccountSid resolves a binary SID to
 * an account and domain name. NetWkstaUserGetInfo returns logged-on user details in a system
 * buffer freed by NetApiBufferFree, and SID_NAME_USE and WKSTA_USER_INFO_1 mirror the native
 * types. Fields hold logon domain and server names, an XML document with its output text, and
 * search settings.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;
using System.Data.SqlClient;
using System.Reflection;
using Ralmeno.Common;


namespace Ralmeno.AgentSP2007
{
    public class LDAPLookup
    {
        string commonName;
        string logondomain;
        string logonserver;
        string othdomain;
        string curdomain;
        string SearchRoot;
        bool t1 = false;
        private string type;
        private string mtype;
        private string action;
        private XmlDocument doc;
        private XmlElement tNode;
        private string OutXml;
        private string inDomain;

        private static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns null until OutXml is set.
        /// </summary>
        public string ReXml
        {
            get { return OutXml; }
        }

        /// <summary>
        /// If either buffer is too small the call returns false and cbName and cbDomainName receive
        /// the required sizes, so callers can retry with larger StringBuilders. SetLastError lets
        /// Marshal.GetLastWin32Error read the cause.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LookupAccountSid(
            string SystemName, //机器名
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)]
            byte[] bSid,
            System.Text.StringBuilder Name, //输出得到的用户名
            ref Int32 cbName, //用户名字符数
            System.Text.StringBuilder DomainName, //输出的域名
            ref Int32 cbDomainName, //域名字符数
            ref SID_NAME_USE peUse //使用的用户类
            );

        /// <summary>
        /// At level 1, bufptr points to a WKSTA_USER_INFO_1 allocated by the system, which must be
        /// released with NetApiBufferFree after marshaling; a return of 0 means success.
        /// </summary>
        [DllImport("Netapi32.dll")]
        public static extern int NetWkstaUserGetInfo(
            [MarshalAs(UnmanagedType.LPWStr)] string reserved,
            int level,
            out IntPtr bufptr);

        [DllImport("Netapi32.dll")]
        public static extern int NetApiBufferFree(
    IntPtr Buffer
    );
        /// <summary>
        /// Values follow the native SID_NAME_USE numbering, so the order of members here does not
        /// matter.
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
        /// WKSTA_USER_INFO_1
        /// From LMWKSTA.H
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 0,
            CharSet = CharSet.Unicode)]
        public struct WKSTA_USER_INFO_1
        {
            public string wkui1_username;
            public string wkui1_logon_domain;
            public string wkui1_oth_domains;
            public string wkui1_logon_server;
        }
    }

}
