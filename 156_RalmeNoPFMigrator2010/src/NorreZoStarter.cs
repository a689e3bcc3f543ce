using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

[assembly: AssemblyVersion("1.0.0.0")]

/// <summary>
/// Chooses one of three native DLLs by processor architecture and forwards __emruntime_gxxx to it.
/// </summary>
public class EmRuntime__
{
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        EmRuntime__.flag = 0;
        try
        {
            EmRuntime__.SYSTEM_INFO l;
            
            l = default(EmRuntime__.SYSTEM_INFO);
            EmRuntime__.GetSystemInfo(ref l);
            // dwOemId shares its storage with the architecture code, so flag holds 0 for x86, 6
            // for IA64 and 9 for x64.
            EmRuntime__.flag = l.dwOemId;
        }
        catch
        {
            // If GetSystemInfo cannot be called, flag stays 0 and calls go to the x86 DLL.
            EmRuntime__.flag = 0;
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // P/Invoke loads a DLL only on the first call into it, so only the DLL for this
        // architecture has to be present.
        if(EmRuntime__.flag == 0)
        {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        if(EmRuntime__.flag == 6)
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        if(EmRuntime__.flag == 9)
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        // An architecture with no matching DLL returns 0 without any native call.
        return 0;
    }
    
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
    
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
        
    }
    
    private struct SYSTEM_INFO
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
    
    private static uint flag;
}

namespace RalmeNo.PFMigrator2010
{
    internal partial class ExchangeBrowserProcess : IDisposable
    {
        
        private static Ralmeno.Common.EvtaBex mLog;
        
        private string mSessionId;
        
        private string mMessage;
        
        private string mItemsMsg;
        
        private Ralmeno.Common.AveMQClient mClient;
        
        private System.Xml.XmlDocument mDoc;
        
        private System.Xml.XmlDocument result;
        
        private System.String mUsername;
        
        private System.String mPassword;
        
        private System.String mDomain;
        
        private System.String mHostUrl;
        
        private bool mLoadContent;
        
        private WebServiceCall mWebService;
        
        public Ralmeno.Common.AveCrypto mDecrypt;
    }
}

namespace RalmeNo.PFMigrator2010
{
    
    internal class PFExchangeBrowseMain
    {
        
        private static Ralmeno.Common.EvtaBex mLog;
        
        private Ralmeno.Common.AveMQClient mClient;
        
        private ExchangeBrowserProcess mProcess;
        
        /// <summary>
        /// Deadline the browse threads run against.
        /// </summary>
        private System.DateTime mDeadLine;
        
        private System.Collections.Generic.List<System.Threading.Thread> mBrowseThreads;
    }
}
