/// <summary>
/// Picks, once per process, which architecture-specific native library's __emruntime_gxxx export to
/// call. The static constructor asks GetSystemInfo for the processor architecture and caches it in
/// flag. The public __emruntime_gxxx then dispatches on that value to the matching x86, IA64 or x64
/// DllImport stub. An unrecognised value returns 0 without calling any native code.
/// </summary>
public class EmRuntime__
{
	internal struct SYSTEM_INFO
	{ 
		internal uint dwOemId;
		internal uint dwPageSize;
		internal System.UIntPtr lpMinimumApplicationAddress;
		internal System.UIntPtr lpMaximumApplicationAddress;
		internal System.UIntPtr dwActiveProcessorMask;
		internal uint dwNumberOfProcessors;
		internal uint dwProcessorType;
		internal uint dwAllocationGranularity;
		internal uint dwProcessorLevel;
		internal uint dwProcessorRevision;
	}
	[System.Runtime.InteropServices.DllImport("kernel32")]
	[System.Runtime.CompilerServices.MethodImpl(
		System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo( 
		ref SYSTEM_INFO cpuinfo
		);
	/// <summary>
	/// Holds the first SYSTEM_INFO field, whose low word is the processor architecture. It stays 0,
	/// which selects the x86 library, if the query throws.
	/// </summary>
	static uint flag = 0;
	static EmRuntime__()
	{
		try
		{
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
			GetSystemInfo(ref cpuinfo);
			flag = cpuinfo.dwOemId;
		}
		catch
		{
			flag = 0;
		}
	}
	[System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X86();
	[System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X64();
	[System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_IA64();

	[System.Runtime.CompilerServices.MethodImpl(
		System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx( )
	{
		// 0, 6 and 9 are the Windows processor-architecture codes for Intel x86, IA64 and AMD64.
		// For example, flag 9 calls into EmRuntime_X64.dll.
		if (flag == 0)
			return __emruntime_gxxx_X86();
		else if (flag == 6)
			return __emruntime_gxxx_IA64();
		else if (flag == 9)
			return __emruntime_gxxx_X64();
		else
			return 0;
	}
}
