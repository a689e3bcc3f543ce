/*
 * Picks one of three architecture-specific native libraries and calls its exported
 * __emruntime_gxxx entry, returning that result. The static constructor runs once, before the
 * class is first used, calls GetSystemInfo and caches the first field of the returned structure in
 * flag. The public method then compares that cached value with the Win32 processor architecture
 * codes and forwards the call to the matching import. Because P/Invoke binds each import on its
 * first call, only the library for the detected architecture has to be loadable.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining), DllImport("kernel32", EntryPoint="GetSystemInfo")]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();

    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();

    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0u;
        try
        {
            EmRuntime__.SYSTEM_INFO systemInfo = default(EmRuntime__.SYSTEM_INFO);
            GetSystemInfo(ref systemInfo);
            flag = systemInfo.dwOemId;
        }
        catch
        {
            // Any failure of the native query leaves flag at 0, which sends later calls to the X86
            // library.
            flag = 0u;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        bool matches = flag == 0u;
        int result;
        if (!matches)
        {
            matches = (flag == 6u);
            if (!matches)
            {
                matches = (flag == 9u);
                if (!matches)
                {
                    // An unrecognised architecture code returns 0 without loading any native
                    // library.
                    result = 0;
                }
                else
                {
                    result = __emruntime_gxxx_X64();
                }
            }
            else
            {
                result = __emruntime_gxxx_IA64();
            }
        }
        else
        {
            result = __emruntime_gxxx_X86();
        }
        return result;
    }

    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public System.IntPtr lpMinimumApplicationAddress;
        public System.IntPtr lpMaximumApplicationAddress;
        public System.UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }
}
