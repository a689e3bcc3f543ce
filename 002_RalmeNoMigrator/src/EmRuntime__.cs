/****************************************************************
*使用EmRuntime的特殊代码请使用GetEmStartupCode工具生成。
*EmRuntime自动嵌入的代码，请不要手工删除。
*Use GetEmStartupCode tool to generate code spacially for EmRuntime.
*Except EmRuntime automate embed code, please do not delete it.
*****************************************************************
**/
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Picks and calls the native entry point that matches the processor architecture Windows reports.
/// </summary>
public class EmRuntime__
{
    static uint SysType;
    /// <summary>
    /// Runs once before first use; any failure in the Win32 call leaves SysType at 0, which routes
    /// to the x86 library.
    /// </summary>
    static EmRuntime__()
    {
        SysType = 0;
        try{ SYSTEM_INFO sysinfo = new SYSTEM_INFO(); GetSystemInfo(ref sysinfo); SysType = sysinfo.dwOemId; }catch { SysType = 0; }
    }
    /// <summary>
    /// Each import binds its DLL only on first call, so only the library for the detected
    /// architecture has to be loadable.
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
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    /// <summary>
    /// Field order and widths must match the Win32 SYSTEM_INFO layout; the UIntPtr fields follow
    /// the process pointer size.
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
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Codes 0, 9 and 6 are the Windows processor-architecture values for x86, x64 and Itanium.
        if (SysType == 0)
        {
            return __emruntime_gxxx_X86();
        }
        if (SysType == 9)
        {
            return __emruntime_gxxx_X64();
        }
        if (SysType == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        // Any other architecture gets 0 without any native call.
        return 0;
    }
}
