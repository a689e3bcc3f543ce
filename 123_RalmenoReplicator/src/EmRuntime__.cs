/*
 * Picks one of three native libraries by the processor architecture Windows reports and forwards
 * __emruntime_gxxx to that library's export of the same name. The static constructor reads the
 * architecture once into flag through GetSystemInfo, and every later call branches on that cached
 * value. P/Invoke loads a library only on the first call into one of its imports, so only the
 * library matching the machine has to be present.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// GetSystemInfo puts the processor architecture in the low word of this field, and
        /// __emruntime_gxxx compares the whole value with the architecture codes.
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

    private static uint flag;

    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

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
    static EmRuntime__()
    {
        EmRuntime__.flag = 0U;
        try
        {
            EmRuntime__.SYSTEM_INFO sysInfo = default(EmRuntime__.SYSTEM_INFO);
            EmRuntime__.GetSystemInfo(ref sysInfo);
            EmRuntime__.flag = sysInfo.dwOemId;
        }
        catch
        {
            // If the call throws, flag stays 0, the x86 code, so the x86 library is the one used.
            EmRuntime__.flag = 0U;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0 is the Windows code for the x86 architecture.
        if (EmRuntime__.flag == 0U)
        {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        // 6 is the Windows code for IA-64.
        if (EmRuntime__.flag == 6U)
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        // 9 is the Windows code for x64 (AMD64).
        if (EmRuntime__.flag == 9U)
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        // Any other architecture gets 0 and no native library is loaded.
        return 0;
    }
}
