/*
 * Picks which native library to call for one entry point, based on the processor architecture the
 * OS reports. The static constructor reads SYSTEM_INFO once and keeps its first field in flag.
 * __emruntime_gxxx then switches on flag to forward to the x86, IA64 or x64 import.
 */
using System.Runtime.InteropServices;
public class EmRuntime__
{
    /// <summary>
    /// Sequential layout lines the fields up with the native SYSTEM_INFO that GetSystemInfo fills,
    /// so their order and sizes must not change; the pointer-sized fields follow the process
    /// bitness.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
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
    [DllImport("kernel32", EntryPoint = "GetSystemInfo"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    /// <summary>
    /// The three imports share one entry-point name in different libraries; P/Invoke loads a
    /// library only when its method is first called, so libraries for other architectures need not
    /// be present.
    /// </summary>
    [DllImport(@"EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport(@"EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport(@"EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // If the native call throws, flag stays 0, which routes later calls to the x86
            // library.
            flag = 0;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Example: a value of 9 calls EmRuntime_X64.dll, while an unlisted value returns 0 without
        // any native call.
        switch (flag)
        {
            case 0:
                return EmRuntime__.__emruntime_gxxx_X86();
            case 6:
                return EmRuntime__.__emruntime_gxxx_IA64();
            case 9:
                return EmRuntime__.__emruntime_gxxx_X64();
            default:
                return 0;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
    private static uint flag;
}
