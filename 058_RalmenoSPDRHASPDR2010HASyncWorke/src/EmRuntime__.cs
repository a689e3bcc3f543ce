/*
 * Chooses at run time which of three native libraries to call for a single integer result. The
 * static constructor reads the processor field of the Windows SYSTEM_INFO structure once and keeps
 * it in flag. __emruntime_gxxx then dispatches on that stored value to the X86, IA64 or X64 export
 * of the same name. Each native library is loaded only when its wrapper is first called.
 */
using System.Runtime.InteropServices;

public class EmRuntime__
{
    /// <summary>
    /// Field order and types must match the native layout that GetSystemInfo fills; reordering them
    /// would shift every value read after the change.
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

    private static uint flag;

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        // If the native call throws, flag stays 0, which later routes calls to the X86 library.
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch { flag = 0; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Trace: flag 0 calls the X86 export, 6 the IA64 one and 9 the X64 one; any other value
        // returns 0 without loading a library.
        if (flag == 0)
            return __emruntime_gxxx_X86();

        if (flag == 6)
            return __emruntime_gxxx_IA64();

        if (flag == 9)
            return __emruntime_gxxx_X64();
        return 0;
    }
}
