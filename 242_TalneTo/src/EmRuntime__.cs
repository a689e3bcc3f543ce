/*
 * Routes one native entry point, __emruntime_gxxx, to one of three architecture-specific native
 * libraries. The static constructor reads the processor architecture code from GetSystemInfo once
 * into flag, and each call to __emruntime_gxxx picks the matching DllImport stub from that cached
 * value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    private static uint flag;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch (Exception)
        {
            // If the native query throws, flag stays 0, so later calls fall back to the X86
            // library.
            flag = 0;
        }
    }
    [DllImport("EmRuntime_X86.dll",EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll",EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll",EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // A code of 0 selects the X86 library, 6 the IA64 one and 9 the X64 one; any other code
        // returns 0 without loading a native library.
        if (flag == 0) { return __emruntime_gxxx_X86(); }
        else if (flag == 6) { return __emruntime_gxxx_IA64(); }
        else if (flag == 9) { return __emruntime_gxxx_X64(); }
        else return 0;
    }

    /// <summary>
    /// Fields follow the native structure's order because GetSystemInfo fills it by reference, so
    /// reordering or removing one would shift every later field and change the size.
    /// </summary>
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// Read as a whole uint, this holds the architecture code in its low 16 bits and a reserved
        /// word above, so the comparisons in __emruntime_gxxx assume that word is zero.
        /// </summary>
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
    public EmRuntime__()
    {
    }
}
