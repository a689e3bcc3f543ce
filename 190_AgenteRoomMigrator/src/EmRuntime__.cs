/*
 * Picks one of three native libraries by the processor value that the Windows GetSystemInfo call
 * reports, and forwards __emruntime_gxxx to the matching export. The static constructor reads that
 * value into flag once, before any member is used. The public method branches on flag at every
 * call, so the chosen library stays the same for the life of the process.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Holds the dwOemId value read in the static constructor, or 0 if the call threw, in which
    /// case the dispatcher takes the x86 library.
    /// </summary>
    static uint flag;

    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// Field order and types must match the native layout that GetSystemInfo fills in; the
    /// pointer-sized fields make the struct size differ between 32-bit and 64-bit processes.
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        } catch {
            // Any exception from the native call leaves flag at 0 rather than failing type
            // initialization.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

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
    public static int __emruntime_gxxx()
    {
        // For example, flag 9 calls into EmRuntime_X64.dll, while any value other than 0, 6 or 9
        // returns 0 without calling a native library.
        if(flag == 0)
        {
            return __emruntime_gxxx_X86();
        } else if(flag == 6)
        {
            return __emruntime_gxxx_IA64();
        } else if(flag == 9)
        {
            return __emruntime_gxxx_X64();
        } else return 0;
    }
}
