/*
 * Calls one of three native builds of the same entry point, picked by processor architecture. The
 * static constructor asks Windows for system information once and stores dwOemId in flag. Each
 * call to __emruntime_gxxx compares flag, calls the x86, IA64 or x64 import that matches, and
 * returns 0 for any other value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


public class EmRuntime__
{
    /// <summary>
    /// Managed layout for the Win32 SYSTEM_INFO filled by GetSystemInfo; only dwOemId is read, and
    /// its low word holds the processor architecture.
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
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }
    [DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]

    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows processor architecture codes for x86, IA64 and x64; on a
        // 64-bit AMD or Intel system flag is 9, so the x64 DLL is called.
        if (EmRuntime__.flag == 0U)
        {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        if (EmRuntime__.flag == 6U)
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        if (EmRuntime__.flag == 9U)
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        return 0;
    }

    private static uint flag;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        EmRuntime__.flag = 0U;
        try
        {
            EmRuntime__.SYSTEM_INFO system_INFO = default(EmRuntime__.SYSTEM_INFO);
            EmRuntime__.GetSystemInfo(ref system_INFO);
            EmRuntime__.flag = system_INFO.dwOemId;
        }
        catch
        {
            // If GetSystemInfo throws, flag falls back to 0, so later calls go to the x86 library.
            EmRuntime__.flag = 0U;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
