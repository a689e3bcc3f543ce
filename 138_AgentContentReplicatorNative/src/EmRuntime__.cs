/// <summary>
/// Forwards calls to a native entry point named __emruntime_gxxx, picking one of three
/// architecture-specific DLLs. The static constructor reads the processor architecture once through
/// GetSystemInfo into a shared static field, and each later call to the public method branches on
/// that cached value.
/// </summary>
public class EmRuntime__
{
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

	/// <summary>
	/// Cached architecture code, left at 0 both for x86 and when the lookup throws.
	/// </summary>
	private static uint flag;

	[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0u;
		try
		{
			SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
			GetSystemInfo(ref cpuinfo);
			// The low 16 bits of this field hold wProcessorArchitecture.
			flag = cpuinfo.dwOemId;
		}
		catch
		{
			// Any failure falls back to the x86 library.
			flag = 0u;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Windows codes: 0 is x86, 6 is IA64, 9 is AMD64.
		if (flag == 0)
		{
			return __emruntime_gxxx_X86();
		}
		if (flag == 6)
		{
			return __emruntime_gxxx_IA64();
		}
		if (flag == 9)
		{
			return __emruntime_gxxx_X64();
		}
		// Any other code returns 0 without calling native code.
		return 0;
	}
}
