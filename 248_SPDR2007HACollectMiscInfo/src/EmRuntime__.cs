/*
 * Calls one of three native libraries, chosen by the processor architecture that Windows reports.
 * The static constructor reads that architecture once into flag. Every call to __emruntime_gxxx
 * then branches on the cached value, and only the matching native DLL gets loaded.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// Windows shares this first field between dwOemId and a 16-bit architecture code. That is
        /// why the values 0, 6 and 9 tested below are the x86, Itanium and x64 codes.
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
    private static uint flag = 0;

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static EmRuntime__() {
        try
        {
            SYSTEM_INFO s_info = new SYSTEM_INFO();
            GetSystemInfo(ref s_info);
            flag = s_info.dwOemId;
        }
        catch {
            // If GetSystemInfo fails, flag is set to 0, so later calls take the x86 branch.
            flag = 0;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Only codes 0, 6 and 9 lead to a native call; any other value returns 0 without loading a
        // DLL.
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
        else
            return 0;
    }

}
