/*
 * Calls a native export named __emruntime_gxxx from one of three architecture-specific DLLs. The
 * static constructor reads the first SYSTEM_INFO field once through GetSystemInfo, and the public
 * method uses that stored value to choose which import to call, returning its result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
public class EmRuntime__
{

    /// <summary>
    /// Sequential layout keeps the fields in declared order so GetSystemInfo can fill the struct by
    /// reference.
    /// </summary>
    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {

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

    /// <summary>
    /// Set only by the static constructor and read on every __emruntime_gxxx call; 0 also stands
    /// for a failed lookup.
    /// </summary>
    private static uint flag;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO systemInfo = default(SYSTEM_INFO);
            GetSystemInfo(ref systemInfo);
            // Only the value at dwOemId is kept; every other field of the struct is discarded.
            flag = systemInfo.dwOemId;
        }
        catch
        {
            // If the native call throws, flag stays 0, which later routes calls to the X86
            // library.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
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
        // Any other value, for example 5, calls no DLL and returns 0.
        return 0;
    }
}
