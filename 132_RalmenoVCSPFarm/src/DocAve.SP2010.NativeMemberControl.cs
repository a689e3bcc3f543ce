/// <summary>
/// Picks, by processor architecture, which of three native libraries to call for the same entry
/// point. The static constructor runs once before first use, calls GetSystemInfo and keeps dwOemId
/// in flag. Its low word is the Windows processor architecture code, so 0 means x86, 6 means
/// Itanium and 9 means x64. If the call throws, flag stays 0 and the x86 library is used.
/// __emruntime_gxxx forwards to the matching import and returns its result. Any other code, such as
/// 5 for ARM, or a nonzero high word, returns 0 without a native call.
/// </summary>
public class EmRuntime__ {
    private struct SYSTEM_INFO
    {
        public uint   dwOemId;
        public uint   dwPageSize;
        public System.UIntPtr lpMinimumApplicationAddress;
        public System.UIntPtr lpMaximumApplicationAddress;
        public System.UIntPtr dwActiveProcessorMask;
        public uint   dwNumberOfProcessors;
        public uint   dwProcessorType;
        public uint   dwAllocationGranularity;
        public uint   dwProcessorLevel;
        public uint   dwProcessorRevision;
    }

    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X86();

    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X64();

    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_IA64();

    private static uint flag = 0;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO systemInfo = new SYSTEM_INFO();
            GetSystemInfo(ref systemInfo);
            flag = systemInfo.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9)
        {
            return __emruntime_gxxx_X64();
        }

        return 0;
    }
}
