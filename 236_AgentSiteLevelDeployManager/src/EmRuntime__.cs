/*
 * Calls the same native export from one of three libraries, chosen by processor architecture. The
 * static constructor reads the architecture once, and __emruntime_gxxx branches on it on every
 * call.
 */
using System.Runtime.InteropServices;

public class EmRuntime__
{
    /// <summary>
    /// Holds the dwOemId read at type initialization. It is also 0 when GetSystemInfo throws, so a
    /// failure routes to the X86 library.
    /// </summary>
    private static uint flag;

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();

    static EmRuntime__()
    {
        flag = 0u;
        try
        {
            SYSTEM_INFO info = default(SYSTEM_INFO);
            GetSystemInfo(ref info);
            // dwOemId overlays the architecture word and a reserved word, so the whole 32-bit
            // value is compared below.
            flag = info.dwOemId;
        }
        catch
        {
            flag = 0u;
        }
    }

    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows processor-architecture codes for x86, IA64 and x64; any other
        // value skips the native call and returns 0.
        if (flag == 0u)
        {
            return __emruntime_gxxx_X86();
        }
        if (flag == 6u)
        {
            return __emruntime_gxxx_IA64();
        }
        if (flag == 9u)
        {
            return __emruntime_gxxx_X64();
        }
        return 0;
    }

    private struct SYSTEM_INFO
    {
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
}
