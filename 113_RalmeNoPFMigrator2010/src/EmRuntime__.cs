/*
 * Forwards a call to the __emruntime_gxxx export of one of three native libraries, chosen by
 * processor architecture. The static constructor runs first, calls GetSystemInfo once and stores
 * the architecture code in flag. __emruntime_gxxx then reads flag on each call and dispatches to
 * the X86, IA64 or X64 import.
 */
using System.Runtime.CompilerServices;

public class EmRuntime__
{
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

    private static uint flag;

    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0u;
        try
        {
            SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
            GetSystemInfo(ref cpuinfo);
            // The low word of dwOemId is the Windows wProcessorArchitecture value, so flag holds 0
            // for x86, 6 for IA64 or 9 for AMD64.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // If GetSystemInfo throws, flag stays 0, so later calls take the x86 library.
            flag = 0u;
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
        // Any other architecture code returns 0 without loading a library.
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
