/*
 * Picks one of three native libraries from the processor data Windows reports, and forwards a
 * single integer call to it. The static constructor runs once, before the first call to
 * __emruntime_gxxx, and stores the first SYSTEM_INFO field in flag. Each later call switches on
 * that stored value. A native library is loaded only when its function is first called, so the
 * libraries for other values are never touched.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__ {
    private struct SYSTEM_INFO {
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
    /// Set once by the static constructor and only read after that.
    /// </summary>
    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    private static extern void GetSystemInfo([In][Out] ref SYSTEM_INFO cpuinfo);

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__() {
        flag = 0U;
        try {
            SYSTEM_INFO systemInfo = default(SYSTEM_INFO);
            GetSystemInfo(ref systemInfo);
            flag = systemInfo.dwOemId;
        }
        catch {
            flag = 0U;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx() {
        // Any value other than 0, 6 or 9 returns 0 without loading a library.
        switch (flag) {
            case 0U:
                return __emruntime_gxxx_X86();
            case 6U:
                return __emruntime_gxxx_IA64();
            case 9U:
                return __emruntime_gxxx_X64();
            default:
                return 0;
        }
    }
}
