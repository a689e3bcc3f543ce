/*
 * Calls the native __emruntime_gxxx function from whichever EmRuntime DLL matches the processor
 * architecture reported by the Windows GetSystemInfo call. The static constructor stores that
 * architecture code in a shared field before any member runs, and the public method dispatches on
 * it.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__
{
    /// <summary>
    /// Managed layout for the Win32 SYSTEM_INFO structure filled by GetSystemInfo; only dwOemId is
    /// read.
    /// </summary>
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

    /// <summary>
    /// Architecture code read once by the static constructor; it stays 0 if the query throws, which
    /// routes calls to the X86 library.
    /// </summary>
    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining), DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// These three imports share one entry point name and differ only in DLL, so only the DLL for
    /// the detected architecture has to load.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();

    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();

    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO si = new SYSTEM_INFO();
            EmRuntime__.GetSystemInfo(ref si);
            // The low word of this union field holds the processor architecture code.
            flag = si.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)         //X86
            return EmRuntime__.__emruntime_gxxx_X86();
        if (flag == 6)         //IA64
            return EmRuntime__.__emruntime_gxxx_IA64();
        if (flag == 9)         //X64
            return EmRuntime__.__emruntime_gxxx_X64();
        // Any other architecture code returns 0 without loading a native DLL.
        return 0;
    }
}
