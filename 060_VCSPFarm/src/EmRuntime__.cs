/*
 * Picks one of three native libraries by processor architecture and forwards a single call to it.
 * The static constructor stores the architecture code in flag once, and __emruntime_gxxx maps that
 * code to the matching import.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__ {

    /// <summary>
    /// Managed mirror of the Windows SYSTEM_INFO structure; only the first field is read, and its
    /// low word holds the processor architecture.
    /// </summary>
    struct SYSTEM_INFO {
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

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);


    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_IA64();

    /// <summary>
    /// The architecture code is shared by all callers and starts at 0.
    /// </summary>
    static uint flag = 0;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static EmRuntime__() {
        try {
            SYSTEM_INFO pSysInfo = new SYSTEM_INFO();
            GetSystemInfo(ref pSysInfo);
            flag = pSysInfo.dwOemId;

        } catch {
            // A failed query falls back to 0, which sends calls to the x86 library.
            flag = 0;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // The codes follow the Windows PROCESSOR_ARCHITECTURE values: 0 is x86, 6 is IA64 and 9 is
        // x64.
        if (flag == 0) return __emruntime_gxxx_X86();
        if (flag == 6) return __emruntime_gxxx_IA64();
        if (flag == 9) return __emruntime_gxxx_X64();
        // Any other architecture returns 0 without calling a native library.
        return 0;
    }


    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public EmRuntime__() {
    }
}
