/*
 * Selects one of three native libraries by processor architecture and forwards a call to that
 * library's __emruntime_gxxx export. The static constructor reads the architecture once through
 * the Windows GetSystemInfo call and stores it in flag. __emruntime_gxxx then dispatches on that
 * stored value. Because P/Invoke loads a DLL at its first call, only the library that is chosen
 * gets loaded.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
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
	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public EmRuntime__ ( ) {}
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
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
        EmRuntime__.flag = 0;
        // If GetSystemInfo throws, the catch sets flag back to 0, which sends later calls to the
        // X86 library.
        try
        {
            SYSTEM_INFO sys;
            sys = default(SYSTEM_INFO);
            GetSystemInfo(ref sys);
            // The low word of dwOemId is wProcessorArchitecture, where Windows uses 0, 6 and 9 for
            // x86, IA64 and x64.
            EmRuntime__.flag = sys.dwOemId;
        }
        catch
        {
            EmRuntime__.flag = 0;
        }
    }
    /// <summary>
    /// Static field initializers run before the static constructor body, so this zero does not
    /// overwrite the value read there.
    /// </summary>
    private static uint flag=0;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Any flag value other than 0, 6 or 9 returns 0 without calling any native library.
        if (flag == 0) //X86
            return __emruntime_gxxx_X86();
        else if (flag == 6) //IA64
            return __emruntime_gxxx_IA64();
        else if (flag == 9) //X64
            return __emruntime_gxxx_X64();
        else
            return 0;
        
    }
}
