/*
 * Calls the native __emruntime_gxxx export from one of three architecture-specific DLLs, choosing
 * the DLL once per process. The static constructor stores the processor architecture code from
 * GetSystemInfo in _ia64, and __emruntime_gxxx dispatches on that value to the x86, IA64 or x64
 * import, returning 0 for any other code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    static uint _ia64 = 0x0;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    /// <summary>
    /// Field order and widths follow the Win32 SYSTEM_INFO layout, because GetSystemInfo writes
    /// into it by reference and reordering would misplace every value.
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
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        _ia64 = 0x0;
        try
        {
            SYSTEM_INFO info = new SYSTEM_INFO();
            GetSystemInfo(ref info);
            // The first member carries wProcessorArchitecture in its low 16 bits, but it is kept
            // as the full 32-bit value, so it matches the checks below only while the upper half
            // is zero.
            _ia64 = info.dwOemId;
        }
        catch
        {
            // On failure, 0 routes dispatch to the x86 DLL.
            _ia64 = 0x0;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
	{	
		// 0, 6 and 9 are the Windows architecture codes for x86, IA64 and x64.
		if(_ia64 == 0x0000)
		{
			return __emruntime_gxxx_X86();
		}
		else if(_ia64 == 0x0006)
		{
			return __emruntime_gxxx_IA64();
		}
		else if(_ia64 == 0x0009)
		{
			return __emruntime_gxxx_X64();
		}
        return 0;
	}
}
