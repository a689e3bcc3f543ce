/*
 * Chooses which native runtime DLL to call from the processor architecture Windows reports. The
 * static constructor runs before the first call and reads the architecture once through
 * GetSystemInfo, storing it in flag. __emruntime_gxxx then forwards to the X86, IA64 or X64 entry
 * point. P/Invoke loads a DLL only when its method is first called, so only the DLL for the
 * matching architecture has to be present.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    [StructLayout(LayoutKind.Sequential)]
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

    static uint flag = 0;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);


    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            // The low word of dwOemId is wProcessorArchitecture. The whole 32-bit value is stored,
            // so it matches the tests below only when the high word is zero.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // If the call throws, flag stays 0, which sends later calls to the X86 DLL.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows PROCESSOR_ARCHITECTURE values for Intel x86, IA64 and AMD64.
        if (0 == flag)
        {
            return __emruntime_gxxx_X86();
        }
        else if (6 == flag)
        {
            return __emruntime_gxxx_IA64();
        }
        else if (9 == flag)
        {
            return __emruntime_gxxx_X64();
        }

        // Any other architecture value returns 0 and no native DLL is loaded.
        return 0;
    }
}
