#region SLIENCE
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Routes __emruntime_gxxx to the native DLL built for this machine's processor architecture.
/// </summary>
public class EmRuntime__ {
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO {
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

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
        flag = 0u;
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            // dwOemId is read as the processor architecture code that picks the DLL below.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // A failed lookup falls back to 0, which selects the X86 library.
            flag = 0u;
        }
    }

    /// <summary>
    /// Codes other than 0, 6 and 9 return 0 without calling any native library.
    /// </summary>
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

        return 0;
    }
}
#endregion // MIRAGE_WRAP
