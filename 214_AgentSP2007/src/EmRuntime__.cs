/*
 * Reads the processor architecture once, in the static constructor, through the Windows
 * GetSystemInfo call, and uses it to pick which of three native libraries answers
 * __emruntime_gxxx. A read that throws leaves flag at 0, which selects the X86 library. Other
 * architecture codes return 0 without loading any library.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
public class EmRuntime__
{
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
	/// <summary>
	/// Laid out to match the native SYSTEM_INFO. This first uint spans the architecture word and
	/// the reserved word after it.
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
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
	flag = 0;
	try
	{
	    SYSTEM_INFO systemInfo = new SYSTEM_INFO();
	    GetSystemInfo(ref systemInfo);
	    flag = systemInfo.dwOemId;
	}
	catch
	{
	    flag = 0;
	}
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
	// Windows architecture codes: 0 is x86, 6 is IA64 and 9 is AMD64, so a 64-bit AMD or Intel
	// process gets flag 9 and calls the X64 library.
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
	return 0;
    }
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    /// <summary>
    /// P/Invoke loads each library only on the first call to its method, so only the library that
    /// matches flag has to be present.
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__(){}
    private static uint flag;
}
