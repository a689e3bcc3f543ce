/*
 * Picks one of three native libraries by processor architecture and forwards one parameterless
 * call to it. The static constructor reads the architecture once through GetSystemInfo into the
 * shared static field flag, and __emruntime_gxxx then routes on that value to the x86, IA64 or x64
 * import, all three bound to the same entry point name.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout ( LayoutKind. Sequential )]
public class EmRuntime__
{
    [StructLayout ( LayoutKind. Sequential )]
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
    
    [DllImport ( "kernel32", EntryPoint = "GetSystemInfo" )]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo ( ref SYSTEM_INFO cpuinfo );
    
    /// <summary>
    /// P/Invoke loads a library only on the first call into it, so only the DLL for the running
    /// architecture has to be present.
    /// </summary>
    [DllImport ( "EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx" )]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    
    [DllImport ( "EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx" )]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    
    [DllImport ( "EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx" )]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo ( ref cpuinfo );
            // dwOemId overlays the architecture word of the Windows SYSTEM_INFO union, where 0 is
            // x86, 6 is IA64 and 9 is x64; if the call throws, flag stays 0.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0 also covers a failed GetSystemInfo call, so that case falls back to the x86 library.
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        if (flag == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        if (flag == 9)
        {
            return __emruntime_gxxx_X64();
        }
        // Any other architecture value returns 0 without calling a native library.
        return 0;
    }
}
