/*
 * Picks one of three native libraries by processor architecture and forwards a single call to it.
 * The static constructor asks Windows for system information once, before first use, and stores
 * the processor field in flag, falling back to 0 if the call throws. __emruntime_gxxx then matches
 * flag against the architecture codes 0 for x86, 6 for IA-64 and 9 for x64, and calls the export
 * of the matching library. Any other value returns 0 without loading a library.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO i = default(SYSTEM_INFO);
            GetSystemInfo( ref i );
            // dwOemId overlays the architecture word and a reserved word, so flag holds the bare
            // architecture code only while the reserved half is zero.
            flag = i.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// Field order and sizes must match the Windows structure, because GetSystemInfo fills it in
    /// place through the reference.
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
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
            return __emruntime_gxxx_X86();
        if (flag == 6)
            return __emruntime_gxxx_IA64();
        if (flag == 9)
            return __emruntime_gxxx_X64();
        return 0;
    }

    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
