/*
 * Picks one of three native builds of the same export at run time by reading the processor
 * architecture once in the static constructor, then dispatching on it in __emruntime_gxxx. The
 * result is kept in a static field, so every later call reuses it. P/Invoke binds a DllImport
 * entry on its first call, so only the chosen library has to be loaded.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__
{
    static uint flag;
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_X86();
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_X64();
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_IA64();
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO sys;
            sys = new SYSTEM_INFO();
            GetSystemInfo(ref sys);
            // The first field of SYSTEM_INFO overlaps the processor architecture word, and 0, 6
            // and 9 are the Windows codes for x86, Itanium and x64.
            flag = sys.dwOemId;
        }
        catch
        {
            // A failing GetSystemInfo leaves 0 here, so calls fall back to the x86 library.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
        {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        if (flag == 6)
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        if (flag == 9)
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        // Any other architecture code returns 0 without calling native code.
        return 0;
    }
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
}
