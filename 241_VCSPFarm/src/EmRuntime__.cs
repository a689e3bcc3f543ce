/*
 * Calls one of three native libraries that share the export __emruntime_gxxx, chosen by the
 * processor architecture that GetSystemInfo reports. The static constructor reads the architecture
 * code once, before the first use of the class, and keeps it in flag. Each call to
 * __emruntime_gxxx then picks the matching import from that cached value.
 */
using System.Runtime.InteropServices;
public class EmRuntime__
{    
    /// <summary>
    /// Sequential layout keeps the fields in the order GetSystemInfo writes them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// This is the only field the code reads. Its value is compared with the standard processor
        /// architecture codes 0, 6 and 9.
        /// </summary>
        public uint dwOemId;
        public uint dwPageSize;
        public System.UIntPtr lpMinimumApplicationAddress;
        public System.UIntPtr lpMaximumApplicationAddress;
        public System.UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }  
    
    [DllImport("kernel32")]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);   
    
    /// <summary>
    /// All three imports bind the same export name, and P/Invoke loads a DLL only on its first
    /// call, so only the selected library has to be present.
    /// </summary>
    [DllImport(@"EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_X86();
    [DllImport(@"EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_X64();
    [DllImport(@"EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_IA64();   
    
    static uint flag;
    static EmRuntime__()
    {        
        flag = 0;
        // If GetSystemInfo throws, flag stays 0, which routes calls to the X86 library.
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            flag = 0;
        }        
    }

    /// <summary>
    /// The cached code selects the library: 0 uses X86, 6 uses IA64 and 9 uses X64. For example, a
    /// process on AMD64 has flag 9 and calls the X64 DLL.
    /// </summary>
    public static int __emruntime_gxxx()
    {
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
        // Any other architecture code returns 0 without calling native code.
        return 0;
    }
}
