/*
 * Selects one of three native libraries by processor architecture and forwards a call to it. The
 * static constructor reads SYSTEM_INFO once through kernel32 and caches the architecture code in
 * flag. Each later call to __emruntime_gxxx then dispatches on that cached value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    /// <summary>
    /// The field order and widths must mirror the Win32 SYSTEM_INFO layout, because the struct is
    /// marshaled by reference.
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

    /// <summary>
    /// Set only by the static constructor. It is compared against 0 (x86), 6 (IA64) and 9 (AMD64).
    /// </summary>
    static private uint flag = 0;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    private extern static void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    /// <summary>
    /// All three imports bind the same entry point name in different DLLs. Since DllImport resolves
    /// a library on first call, only the chosen one is loaded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;

        // If the native call throws, flag falls back to 0, so dispatch takes the x86 path.
        try
        {
            EmRuntime__.SYSTEM_INFO systemInfo = new EmRuntime__.SYSTEM_INFO();
            EmRuntime__.GetSystemInfo(ref systemInfo);
            flag = systemInfo.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0) // x86
            return EmRuntime__.__emruntime_gxxx_X86();

        if (flag == 6) // IA64
            return EmRuntime__.__emruntime_gxxx_IA64();

        if (flag == 9) // AMD64
            return EmRuntime__.__emruntime_gxxx_X64();

        // Any other architecture code returns 0 without calling into a native library.
        return 0;
    }
}
