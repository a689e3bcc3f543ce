/*
 * Chooses a native library that matches the processor architecture of the running process and
 * forwards one entry point to it. The static constructor asks Windows for system information once
 * and caches the architecture code in flag. __emruntime_gxxx then dispatches on that cached code,
 * so every call makes the same choice.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    /// <summary>
    /// Architecture code copied from SYSTEM_INFO.dwOemId; 0 selects the x86 library.
    /// </summary>
    private static uint flag = 0;

    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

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
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            // In a 32-bit process on 64-bit Windows, GetSystemInfo reports x86, so the choice
            // follows the process's own bitness.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // If the query fails, calls fall back to the x86 library.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Codes follow the Windows processor architecture values: 0 is x86, 6 is Itanium and 9 is
        // AMD64. Any other code returns 0 without a native call. A DllImport library loads only on
        // its first call, so the libraries that are not chosen need not be present.
        if (flag == 0) return __emruntime_gxxx_X86();
        else if (flag == 6) return __emruntime_gxxx_IA64();
        else if (flag == 9) return __emruntime_gxxx_X64();
        else return 0;
    }

    /// <summary>
    /// Field order and types mirror the native SYSTEM_INFO layout, because the struct is passed by
    /// reference to GetSystemInfo.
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
        public ushort dwProcessorLevel;
        public ushort dwProcessorRevision;
    }
}
