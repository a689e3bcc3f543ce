/*
 * Picks, once per process, which architecture-specific native library serves __emruntime_gxxx. The
 * static constructor stores the dwOemId reported by GetSystemInfo in flag, and __emruntime_gxxx
 * dispatches on it to the X86, IA64 or X64 import, returning 0 for any other value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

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
    }

    private static uint flag;

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// All three imports bind the same export name from different DLLs; P/Invoke loads a DLL only
    /// on the first call through its import, so only the one chosen by flag has to be present.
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;

        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // Any exception leaves flag at 0, which routes calls to the X86 library.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
            return __emruntime_gxxx_X86();

        if (flag == 6)
            return __emruntime_gxxx_IA64();

        // For example, dwOemId 9 fails the tests for 0 and 6 and calls the X64 library, while 5
        // matches none and returns 0 without loading any DLL.
        if (flag == 9)
            return __emruntime_gxxx_X64();

        return 0;
    }
}
