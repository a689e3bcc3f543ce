/*
 * Picks, at run time, which of three architecture-specific native libraries answers the
 * __emruntime_gxxx call. The static constructor reads the first SYSTEM_INFO field once through
 * GetSystemInfo and caches it in flag. The public wrapper then branches on that cached value and
 * forwards to the matching DllImport.
 */
using System.Runtime.InteropServices;
public class EmRuntime__
{
    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public System.IntPtr lpMinimumApplicationAddress;
        public System.IntPtr lpMaximumApplicationAddress;
        public System.UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision; 
    };
    [DllImport("kernel32")]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();

    /// <summary>
    /// Cached once per process by the static constructor and read on every call; 0 is also the
    /// fallback when the system query throws.
    /// </summary>
    private static uint flag;
    static EmRuntime__()
    {        
        flag = 0;
        try
        {
            SYSTEM_INFO sysInfo = new SYSTEM_INFO();
            GetSystemInfo(ref sysInfo);
            flag=sysInfo.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }

    /// <summary>
    /// Values 0, 6 and 9 route to the X86, IA64 and X64 libraries; any other value returns 0
    /// without loading any of them.
    /// </summary>
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6)//PROCESSOR_ARCHITECTURE_IA64
        {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9)//PROCESSOR_ARCHITECTURE_AMD64
        {
            return __emruntime_gxxx_X64();
        }
        return 0;
    }
}
