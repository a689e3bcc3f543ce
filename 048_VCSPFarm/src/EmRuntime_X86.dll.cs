/*
 * Detects the processor architecture once, when the type is first used, through the Win32
 * GetSystemInfo call. __emruntime_gxxx then forwards to the __emruntime_gxxx export of the
 * matching native EmRuntime DLL and returns its int result.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Holds dwOemId from GetSystemInfo. It is also 0 when the call throws, so a failed lookup
    /// falls back to the X86 DLL.
    /// </summary>
    private static uint flag;

    static EmRuntime__()
    {
        flag = 0u;
        try
        {
            EmRuntime__.SYSTEM_INFO system_INFO = default(EmRuntime__.SYSTEM_INFO);
            EmRuntime__.GetSystemInfo(ref system_INFO);
            flag = system_INFO.dwOemId;
        }
        catch
        {
            flag = 0u;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows architecture codes for x86, IA64 and x64; any other value
        // calls no DLL and yields 0.
        if (flag == 0u) { return __emruntime_gxxx_X86(); }
        if (flag == 6u) { return __emruntime_gxxx_IA64(); }
        if (flag == 9u) { return __emruntime_gxxx_X64(); }
        return 0;
    }

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    /// <summary>
    /// Field order and sizes follow the Win32 SYSTEM_INFO layout, which marshalling by ref relies
    /// on.
    /// </summary>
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
}
