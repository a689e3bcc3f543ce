/*
 * Chooses one of three native libraries by the processor architecture that GetSystemInfo reports,
 * and forwards a single call to it. The static constructor reads the first SYSTEM_INFO field once
 * into the shared static flag before any public call can run. __emruntime_gxxx then maps that flag
 * to a library and returns its result unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Principal;

public class EmRuntime__
{
    // Fields
    private static uint flag;

    // Methods
    [DllImport("kernel32", EntryPoint="GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    /// <summary>
    /// The three imports bind one entry point name in three different DLLs; only the import that
    /// the dispatch chooses is called, so the DLLs for the other architectures are never loaded.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO cpuinfo;
            flag = 0;
            cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            // The whole first 32-bit field is stored, so the dispatch below matches only when the
            // entire field equals 0, 6 or 9.
            flag = cpuinfo.dwOemId;
        }
        catch (Exception)
        {
            // A failed query leaves flag at 0, which routes later calls to the X86 library.
            flag = 0;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Flag 0 calls the X86 library, 6 the IA64 library and 9 the X64 library.
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9)
        {
            return __emruntime_gxxx_X64();
        }
        // Any other flag value, for example 12, returns 0 without calling native code.
        return 0;
    }

    // Nested Types
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// The struct is passed by reference to native code, so its field order and types must
        /// match the native layout.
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
}
