/*
 * Chooses which of three architecture-specific native libraries serves __emruntime_gxxx. The
 * static constructor reads the processor id from GetSystemInfo once and stores it in flag. Each
 * later call to __emruntime_gxxx branches on that stored value, so only the matching DLL is ever
 * loaded.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0U;
        // If the Win32 call throws, flag falls back to 0, which sends calls to the X86 library.
        try
        {
            EmRuntime__.SYSTEM_INFO system_INFO = default(EmRuntime__.SYSTEM_INFO);
            EmRuntime__.GetSystemInfo(ref system_INFO);
            flag = system_INFO.dwOemId;
        }
        catch
        {
            flag = 0U;
        }
    }

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows processor architecture ids for x86, IA64 and AMD64; any other
        // value returns 0 without calling native code.
        if (flag == 0U)
        {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        if (flag == 6U)
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        if (flag == 9U)
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        return 0;
    }

    /// <summary>
    /// Field order and widths follow the Win32 SYSTEM_INFO layout so that marshaling fills dwOemId
    /// from the right offset.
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

    private static uint flag;
}
