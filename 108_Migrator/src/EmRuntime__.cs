/*
 * Routes one native entry point to one of three architecture-specific DLLs that export the same
 * symbol. The static constructor reads the processor architecture once through GetSystemInfo and
 * caches it in flag. Each call to __emruntime_gxxx then switches on that cached value to pick the
 * X86, IA64 or X64 import.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    private const uint ArchitectureX86 = 0u;
    private const uint ArchitectureIA64 = 6u;
    private const uint ArchitectureX64 = 9u;

    /// <summary>
    /// Set once during type initialization; it is 0 both on x86 and when GetSystemInfo fails.
    /// </summary>
    private static uint flag;

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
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
        flag = 0u;
        try
        {
            SYSTEM_INFO systemInfo = default(SYSTEM_INFO);
            GetSystemInfo(ref systemInfo);
            flag = systemInfo.dwOemId;
        }
        catch
        {
            // On failure flag falls back to 0, which matches ArchitectureX86, so calls go to the
            // X86 DLL rather than to the default case.
            flag = 0u;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        switch (flag)
        {
            case ArchitectureX86:
                return __emruntime_gxxx_X86();
            case ArchitectureIA64:
                return __emruntime_gxxx_IA64();
            case ArchitectureX64:
                return __emruntime_gxxx_X64();
            default:
                // Any other architecture value returns 0 without calling into any native DLL.
                return 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    /// <summary>
    /// Field order follows the Win32 SYSTEM_INFO layout, which marshalling relies on when the
    /// struct is filled by reference.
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
}
