/*
 * Routes one native call to whichever of three processor-specific native libraries matches the
 * running process. The static constructor runs once, before any member is used, and stores the
 * architecture value from GetSystemInfo in dwOemId. __emruntime_gxxx compares that value with 0, 6
 * and 9 and forwards to the x86, IA64 or x64 import. For any other value it returns 0 without
 * calling native code.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{

    /// <summary>
    /// For a 32-bit process on 64-bit Windows, GetSystemInfo reports the emulated x86 view, so the
    /// choice matches the bitness of the library the process can load.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X86();
    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X64();
    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_IA64();

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        dwOemId = 0;
        // Any exception from the native call is caught and dwOemId stays 0, so later calls go to
        // the x86 library.
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            dwOemId = cpuinfo.dwOemId;
        }
        catch
        {
            dwOemId = 0;
        }
    }

    /// <summary>
    /// Field order and sizes must match the native SYSTEM_INFO. The UIntPtr fields take pointer
    /// width, so the layout is right in both 32-bit and 64-bit processes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct SYSTEM_INFO
    {
        /// <summary>
        /// In the native struct this overlaps the architecture word and a reserved word, so the
        /// comparisons in __emruntime_gxxx expect the reserved half to be zero.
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

    private static uint dwOemId;
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Zero covers a real x86 report and also the fallback from a failed GetSystemInfo.
        if (dwOemId == 0) // PROCESSOR_ARCHITECTURE.X86
        {
            return __emruntime_gxxx_X86();
        }

        if (dwOemId == 6) // PROCESSOR_ARCHITECTURE.IA64
        {
            return __emruntime_gxxx_IA64();
        }

        if (dwOemId == 9) // PROCESSOR_ARCHITECTURE.AMD64
        {
            return __emruntime_gxxx_X64();
        }
        // Any unlisted architecture value gives 0, and no native library is loaded.
        return 0;
    }
}
