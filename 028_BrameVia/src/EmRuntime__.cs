/*
 * Chooses the EmRuntime native library that matches the processor architecture and forwards
 * __emruntime_gxxx to it. The static constructor reads dwOemId from GetSystemInfo once into flag,
 * and each later call branches on that stored value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	/// <summary>
	/// Field order and sizes must stay as they are, because GetSystemInfo fills this struct by its
	/// native layout.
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

	static private  uint flag = 0;
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		try
		{
			SYSTEM_INFO cpuInfo = new SYSTEM_INFO();
			GetSystemInfo(ref cpuInfo);
			flag = cpuInfo.dwOemId;
		}
		catch
		{
			// If the kernel32 call throws, flag is 0, so later calls use the x86 library.
			flag = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Value 0 selects the x86 library, 6 selects IA64, and 9 selects x64.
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

		// Any other flag value returns 0 without calling into any native library.
		return 0;
	}
}
