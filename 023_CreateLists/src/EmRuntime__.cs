/*
 * Picks which of three native builds of one exported function to call, based on the processor
 * architecture Windows reports. The static constructor runs once, calls GetSystemInfo and caches
 * the struct's first field in flag. Each call to __emruntime_gxxx then checks that cached value
 * and forwards to the matching DLL.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Sequential layout makes the managed struct marshal field by field to match the native
    /// SYSTEM_INFO that GetSystemInfo fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// In Win32 this is a union whose low word is wProcessorArchitecture, so reading it as a
        /// uint gives the architecture code when the reserved high word is zero.
        /// </summary>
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

    [DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO status = new SYSTEM_INFO();
            GetSystemInfo(ref status);
            flag = status.dwOemId;
        }
        catch
        {
            // Any failure leaves flag at 0, which routes later calls to the x86 build.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // The values 0, 6 and 9 are the Win32 PROCESSOR_ARCHITECTURE codes for x86, IA64 and
        // AMD64.
        if (flag == 0)
            return __emruntime_gxxx_X86();

        if (flag == 6)
            return __emruntime_gxxx_IA64();

        if (flag == 9)
            return __emruntime_gxxx_X64();
        // Any other architecture returns 0 without loading a native library.
        return 0;
    }
}
