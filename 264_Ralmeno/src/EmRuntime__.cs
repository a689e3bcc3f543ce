/*
 * Forwards one call, __emruntime_gxxx, to the native library that matches the processor
 * architecture. The static constructor reads an architecture code once, through the Windows
 * GetSystemInfo call, and stores it in flag. The public method then uses that code to pick which
 * of the three DllImport entry points to call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    static UInt32 flag = 0;

    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X86();
    
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X64();
    
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_IA64();
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO sysinfo = new SYSTEM_INFO();
            GetSystemInfo(ref sysinfo);
            // The public method compares dwOemId against its codes. If GetSystemInfo throws, the
            // catch sets flag to 0, which selects the X86 library.
            flag = sysinfo.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Only codes 0, 6 and 9 reach a native library. Any other code returns 0 without a native
        // call.
        if (flag == 0) return __emruntime_gxxx_X86();
        if (flag == 6) return __emruntime_gxxx_IA64();
        if (flag == 9) return __emruntime_gxxx_X64();
        return 0;
    }
    
    /// <summary>
    /// The fields follow the order of the native structure so that GetSystemInfo can fill it by
    /// reference. The pointer-sized fields use UIntPtr so their width follows the process bitness.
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
}
