/*
 * Picks one of three native libraries at run time and forwards a single call to it. The static
 * constructor calls GetSystemInfo once and stores its first field in flag, falling back to 0 if
 * anything throws. __emruntime_gxxx then dispatches on that stored value. The runtime runs the
 * static constructor before the first call, so flag is always set before dispatch.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    private static uint flag;
    /// <summary>
    /// The field order follows the Win32 SYSTEM_INFO structure, which lets GetSystemInfo fill it
    /// through the ref parameter.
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
    [DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl( MethodImplOptions.NoInlining )]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
    /// <summary>
    /// Each import binds the same entry point name in a differently named DLL, so the three managed
    /// methods differ only in which library they load.
    /// </summary>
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
            EmRuntime__.SYSTEM_INFO cpuinfo;
            cpuinfo = new EmRuntime__.SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            // In the native structure, dwOemId shares storage with the processor architecture
            // code, so flag ends up holding values such as 0 for x86, 6 for Itanium or 9 for x64.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // A failed query leaves flag at 0, which sends every later call to the X86 library.
            flag = 0;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // For example, on an x64 system flag is 9, so the first two tests fail and the X64 library
        // is called. Any value other than 0, 6 or 9 returns 0 without calling a native library.
        if (flag==0)
        {
            return __emruntime_gxxx_X86();
        }
        else
        {
            if(flag==6)
            {
                return __emruntime_gxxx_IA64();
            }
            else
            {
                if(flag==9)
                {
                    return __emruntime_gxxx_X64();
                }
                else
                return 0;
            }
        }
    }
}
