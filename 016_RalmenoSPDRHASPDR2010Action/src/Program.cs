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
using Ralmeno.NorreZo.SharePointServer2010;

using Web.Data.SPWeb;
using Web.Data.SPList;
using Web.Data.SPOB;
using Web.Data.SPAM;
using Web.Data.SPObject;
using CONTGRPENT = Web.Data.SPList.SPContentTypeGroup.ENTITY;
using ADMIN = NorreZo.Ralmeno.SPDRAdmin;

namespace Ralmeno.SPDRHA.SPDR2010Action
{
    [AveVersion("$Revision: 115022 $")]
    class SPDRSPSAction
    {
        static EvtaBex mLog;
        public static string arg, ready = String.Empty, user = String.Empty, password = String.Empty, merr = string.Empty, serverRequestFile = String.Empty;
        static string online = String.Empty;
        static AveCrypto cryptopass;
        public static bool keepMirrorSession = false;
        #region Log On User

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool LogonUser(String lpszUsername,
                 String lpszDomain, String lpszPassword, int dwLogonType,
                 int dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// cbsid and cbdomainLength are in/out sizes. When a buffer is too small, the call fails
        /// and writes back the size it needs.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool LookupAccountName(
        string lpSystemName, string lpAccountName,
        IntPtr psid, ref int cbsid, StringBuilder domainName,
        ref int cbdomainLength, ref int use);
        #endregion

    }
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
        public static string boffline = String.Empty, mmerr = string.Empty;
        private static AveCrypto cryptopass;
    }
}

public class EmRuntime__
{
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// Each architecture has its own DLL exporting the same entry point. The DLL is loaded only on
    /// the first call, so only the selected one has to be present.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    static uint flag;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try {
            SYSTEM_INFO info = new SYSTEM_INFO();
            GetSystemInfo(ref info);
            flag = info.dwOemId;
        }
        catch {
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // flag holds the processor architecture from GetSystemInfo: 0 picks the X86 library, 6 the
        // IA64 one and 9 the X64 one. Any other value returns 0 without calling a native library.
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9)
        {
            return __emruntime_gxxx_X64();
        }
        else
            return 0;
    }

    /// <summary>
    /// Field order follows the native structure that GetSystemInfo fills by reference. Reordering
    /// the fields shifts every value read back.
    /// </summary>
    struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public uint lpMinimumApplicationAddress;
        public uint lpMaximumApplicationAddress;
        public uint dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }
}
