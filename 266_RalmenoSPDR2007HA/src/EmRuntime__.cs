/*
 * Chooses one of three native libraries by processor architecture and forwards __emruntime_gxxx to
 * it. The static constructor reads the first SYSTEM_INFO word from GetSystemInfo into flag, once
 * for each process. The public method then branches on flag. It calls the X86 export for 0, the
 * IA64 export for 6 and the X64 export for 9, and it returns 0 for any other value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


public class EmRuntime__
{
    /// <summary>
    /// This struct is passed by ref to GetSystemInfo, so its field order must follow the native
    /// layout; dwOemId is the only field read and must come first.
    /// </summary>
    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public System.UIntPtr lpMinimumApplicationAddress;
        public System.UIntPtr lpMaximumApplicationAddress;
        public System.UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }

    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_IA64();

    private static UInt32 flag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO sysinfo = new SYSTEM_INFO();
            GetSystemInfo(ref sysinfo);
            flag = sysinfo.dwOemId;
        }
        catch
        {
            // A failed query also leaves flag at 0, which sends calls to the X86 library.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
            return __emruntime_gxxx_X86();

        if (flag == 6)
            return __emruntime_gxxx_IA64();

        if (flag == 9)
            return __emruntime_gxxx_X64();

        // An unrecognized flag returns 0 without calling any of the three native exports.
        return 0;
    }
}
