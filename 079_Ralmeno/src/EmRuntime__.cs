/*
 * Picks one of three native libraries by processor architecture and forwards a single
 * integer-returning call to it. The static constructor reads the architecture once through
 * GetSystemInfo, and __emruntime_gxxx dispatches on that cached value on every call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    /// <summary>
    /// Whole dwOemId value, whose low word is the Windows processor architecture code: 0 for x86, 9
    /// for AMD64, 6 for IA64.
    /// </summary>
    static uint _emruntime_flag = 0u;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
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
        SYSTEM_INFO __debug_sys_info = new SYSTEM_INFO();

        _emruntime_flag = 0u;
        // If the call throws, for example where kernel32 cannot be loaded, the flag stays 0 and
        // the X86 library is chosen.
        try { GetSystemInfo(ref __debug_sys_info); _emruntime_flag = __debug_sys_info.dwOemId; }
        catch { _emruntime_flag = 0u ; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (_emruntime_flag == 0u)
        {
            return __emruntime_gxxx_X86(); 
        }
        else if (_emruntime_flag == 9u)
        {
            return __emruntime_gxxx_X64();
        }
        else if (_emruntime_flag == 6u)
        {
            return __emruntime_gxxx_IA64();
        }
        // Any other value, such as 12 for ARM64, calls no native code and returns 0.
        return 0x0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    /// <summary>
    /// Field order must match the native layout because the struct is passed by reference to
    /// GetSystemInfo.
    /// </summary>
    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public IntPtr lpMinimumApplicationAddress;
        public IntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }
}
