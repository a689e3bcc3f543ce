/*
 * Chooses which of three native libraries to call for one shared export, based on the processor
 * architecture Windows reports. The static constructor reads that architecture once, and each call
 * to the public method dispatches on the stored value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    /// <summary>
    /// Architecture code from GetSystemInfo; it is 0 both for x86 and when the query throws.
    /// </summary>
    private static uint flag;

    /// <summary>
    /// Mirrors the Windows SYSTEM_INFO layout so GetSystemInfo can fill it by reference; field
    /// order and sizes must match the native struct.
    /// </summary>
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// Overlays the native union whose low 16 bits carry the processor architecture.
        /// </summary>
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

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// A P/Invoke target is bound on its first call, so only the library for the detected
    /// architecture has to be present.
    /// </summary>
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
        flag = 0;
        try
        {
            SYSTEM_INFO info = new SYSTEM_INFO();
            GetSystemInfo(ref info);
            flag = info.dwOemId;
        }
        catch
        {
            // A failed query falls back to 0, which sends later calls to the x86 library.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // These are the Windows PROCESSOR_ARCHITECTURE codes: 0 is x86, 6 is Itanium and 9 is
        // AMD64.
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

        // Any other architecture code returns 0 without loading a native library.
        return 0;
    }
}
