using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    /// <summary>
    /// Field order must match the Win32 SYSTEM_INFO layout that GetSystemInfo fills.
    /// </summary>
    struct SYSTEM_INFO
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

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// The three imports share one entry point and differ only by DLL. Each DLL is loaded on first
    /// call, so only the one matching flag must be present.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    private static uint flag;
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO a = new SYSTEM_INFO();
            GetSystemInfo(ref a);
            flag = a.dwOemId;
        }
        catch
        {
            // If GetSystemInfo throws, flag stays 0 and dispatch falls back to the X86 library.
            flag = 0;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0) //PROCESSOR_ARCHITECTURE_INTEL
            return __emruntime_gxxx_X86();
        if (flag == 6) //PROCESSOR_ARCHITECTURE_IA64
            return __emruntime_gxxx_IA64();
        if (flag == 9) //PROCESSOR_ARCHITECTURE_AMD64
            return __emruntime_gxxx_X64();
        // Any other architecture value returns 0 without calling a native library.
        return 0;
    }
}
