/*
 * Picks one of three native libraries by processor architecture and forwards a single
 * integer-returning call to it. The static constructor reads the first SYSTEM_INFO field once into
 * flag. Every later call to __emruntime_gxxx branches on that cached value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public class EmRuntime__

{
    /// <summary>
    /// Mirrors the Win32 SYSTEM_INFO layout, so field order and sizes must stay as they are for
    /// GetSystemInfo to fill it correctly.
    /// </summary>
    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public UIntPtr lpMinimumApplicationAddress;
        public UIntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public ushort dwProcessorLevel;
        public ushort dwProcessorRevision;
    }
    [DllImport("kernel32", CharSet = CharSet.Auto)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.Auto)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern Int32 __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.Auto)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern Int32 __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.Auto)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern Int32 __emruntime_gxxx_IA64();
    /// <summary>
    /// Zero both by default and after a failed GetSystemInfo call, which makes the X86 library the
    /// fallback.
    /// </summary>
    static UInt32 flag = 0;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // Any exception from the native call selects the X86 path.
            flag = 0;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Int32 __emruntime_gxxx()
    {
        // Values 0, 6 and 9 select the X86, IA64 and X64 libraries; a DllImport library is loaded
        // only when its method is first called.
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
        // Any other value returns 0 without calling native code.
        return 0;
    }
}
