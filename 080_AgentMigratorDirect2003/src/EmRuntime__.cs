/*
 * Picks which native EmRuntime library serves __emruntime_gxxx, based on the processor
 * architecture Windows reports. The static constructor runs once and stores that code from
 * GetSystemInfo in flag. __emruntime_gxxx then calls the X86, IA64 or X64 import, or returns 0 for
 * any other code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Architecture code from GetSystemInfo, or 0 if the query threw, so a failure falls back to
    /// the X86 library.
    /// </summary>
    private static UInt32 flag;

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// Sequential layout lets the fields map in order onto the native struct that the kernel fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// In the native struct this shares storage with the processor architecture word, which is
        /// why its value selects the library.
        /// </summary>
        public UInt32 dwOemId;

        public UInt32 dwPageSize;

        public UIntPtr lpMinimumApplicationAddress;

        public UIntPtr lpMaximumApplicationAddress;

        public UIntPtr dwActiveProcessorMask;

        public UInt32 dwNumberOfProcessors;

        public UInt32 dwProcessorType;

        public UInt32 dwAllocationGranularity;

        public UInt32 dwProcessorLevel;

        public UInt32 dwProcessorRevision;
    }

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO si = new SYSTEM_INFO();
            GetSystemInfo(ref si);
            flag = si.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Windows uses 0 for x86, 6 for Itanium and 9 for AMD64.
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
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
