/*
 * Calls a native function named __emruntime_gxxx from whichever of three processor-specific
 * libraries matches the machine. The static constructor asks Windows once for the processor
 * architecture and caches it in a static field. The public static method then picks the x86,
 * Itanium or x64 import from that cached value. If detection throws, the cached value stays 0, so
 * the x86 library is used.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// The field order and sizes follow the Win32 SYSTEM_INFO layout, because GetSystemInfo fills
    /// this struct in place by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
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
    /// Holds 0 both for x86 and when detection failed, so the two cases cannot be told apart later.
    /// </summary>
    private static uint processorArchitecture;

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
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
        processorArchitecture = 0u;
        try
        {
            SYSTEM_INFO systemInfo = default(SYSTEM_INFO);
            GetSystemInfo(ref systemInfo);
            // The processor architecture code sits in the first field.
            processorArchitecture = systemInfo.dwOemId;
        }
        catch
        {
            // Falling back to 0 sends later calls to the x86 import.
            processorArchitecture = 0u;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows codes for x86, Itanium and x64; any other code returns 0
        // without loading a native library.
        if (processorArchitecture == 0)
        {
            return __emruntime_gxxx_X86();
        }
        if (processorArchitecture == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        if (processorArchitecture == 9)
        {
            return __emruntime_gxxx_X64();
        }
        return 0;
    }
}
