/*
 * Calls the `__emruntime_gxxx` export of one of three native libraries, picked by the processor
 * architecture Windows reports. The static constructor reads that value once through
 * `GetSystemInfo` and keeps it in `flag`, and `__emruntime_gxxx` branches on it. P/Invoke binds an
 * import at its first call, so only the library for the detected architecture has to be loadable.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Security;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

public class EmRuntime__
{
    /// <summary>
    /// Raw `dwOemId` from `GetSystemInfo`. 0 is also the fallback when that call throws.
    /// </summary>
    private static uint flag = 0;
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
        try
        {
            SYSTEM_INFO systeminfo = default(SYSTEM_INFO);
            GetSystemInfo(ref systeminfo);
            flag = systeminfo.dwOemId;
        }
        catch
        {
            // A failed query leaves the X86 branch selected.
            flag = (uint)(0);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows architecture codes for x86, Itanium and x64. Any other value,
        // such as ARM64's 12, returns 0 and loads no native library.
        if (flag == 0u)
        {
            return __emruntime_gxxx_X86();
        }
        if (flag == 6u)
        {
            return __emruntime_gxxx_IA64();
        }
        if (flag == 9u)
        {
            return __emruntime_gxxx_X64();
        }
        return 0;
    }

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
