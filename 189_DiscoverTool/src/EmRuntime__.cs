/// <summary>
/// Forwards one parameterless integer call to a native library chosen for the processor
/// architecture. The static constructor runs once before first use, calls GetSystemInfo and keeps
/// the dwOemId value in flag; if that call throws, flag stays 0. __emruntime_gxxx then sends 0 to
/// the x86 library, 6 to the IA64 library and 9 to the x64 library, which are the Windows
/// architecture codes. Any other value returns 0 without calling a library. SYSTEM_INFO mirrors the
/// native structure's field order so GetSystemInfo can fill it by reference.
/// </summary>
public class EmRuntime__
{
    private static uint flag;

    [System.Runtime.InteropServices.DllImport("kernel32")]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();

    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();

    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();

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
            flag = 0;
        }
    }

    public static int __emruntime_gxxx()
    {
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
        {
            return 0;
        }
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
