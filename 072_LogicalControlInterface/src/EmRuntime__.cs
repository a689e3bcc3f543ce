/*
 * Calls one native entry point from whichever of three architecture-specific DLLs matches a
 * selector. The static constructor reads the first field of the system info once into s_Flag, and
 * every __emruntime_gxxx call dispatches on that cached value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Filled in place by GetSystemInfo, so field order and sizes decide where the native call
    /// writes; only the first field is read afterwards.
    /// </summary>
    struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public UIntPtr lpMinimumApplicationAddress;
        public UIntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Auto)]
    [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Auto)]
    [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Auto)]
    [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_IA64();

    [DllImport("kernel32", EntryPoint = "GetSystemInfo", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Auto)]
    [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
    extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// Set only by the static constructor, and zero whenever the native call throws, which routes
    /// later calls to the X86 import.
    /// </summary>
    static uint s_Flag;

    [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        s_Flag = 0x0;
        // Any exception here, such as kernel32 failing to bind, is swallowed and leaves the
        // selector at zero.
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            s_Flag = cpuinfo.dwOemId;
        }
        catch
        {
            s_Flag = 0x0;
        }
    }

    [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Zero, 6 and 9 pick X86, IA64 and X64; any other value returns 0 without native code,
        // indistinguishable from a native 0.
        if (s_Flag == 0x0)
        {
            return __emruntime_gxxx_X86();
        }
        if (s_Flag == 0x6)
        {
            return __emruntime_gxxx_IA64();
        }
        if (s_Flag == 0x9)
        {
            return __emruntime_gxxx_X64();
        }
        return 0x0;
    }
}
