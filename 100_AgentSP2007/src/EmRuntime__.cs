using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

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

	private static uint flag;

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
		try
		{
			SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
			GetSystemInfo(ref cpuinfo);
			// Only the first field is read; it holds the processor architecture code.
			EmRuntime__.flag = cpuinfo.dwOemId;
		}
		catch
		{
			// A failed query falls back to 0, so the x86 library is used.
			EmRuntime__.flag = 0u;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Architecture codes: 0 is x86, 6 is Itanium, 9 is x64; each picks its matching native
		// library.
		if (EmRuntime__.flag == 0u)
		{
			return EmRuntime__.__emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6u)
		{
			return EmRuntime__.__emruntime_gxxx_IA64();
		}
		if (EmRuntime__.flag == 9u)
		{
			return EmRuntime__.__emruntime_gxxx_X64();
		}
		// Any other architecture calls no library and yields 0.
		return 0;
	}
}
