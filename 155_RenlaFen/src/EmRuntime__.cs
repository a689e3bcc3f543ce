/*
 * Picks one of three native libraries by processor architecture and forwards a call to the
 * matching `__emruntime_gxxx` export. The static constructor runs `GetSystemInfo` once and caches
 * the architecture code in `flag`. `__emruntime_gxxx` then branches on that cached value on every
 * call.
 */
using System.Runtime.InteropServices;

public class EmRuntime__
{
	[StructLayout(LayoutKind.Sequential)]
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
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_IA64();

	/// <summary>
	/// Processor-architecture code from `GetSystemInfo`: 0 is x86, 6 is IA64, 9 is x64 (Win32
	/// `PROCESSOR_ARCHITECTURE` values). It stays 0 if the native call throws.
	/// </summary>
	private static uint flag;

	static EmRuntime__()
	{
		flag = 0u;
		try
		{
			SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
			GetSystemInfo(ref cpuinfo);
			// The first field overlays `wProcessorArchitecture` in the native union.
			flag = cpuinfo.dwOemId;
		}
		catch
		{
			// On failure, `flag` is 0, so later calls take the x86 library path.
			flag = 0u;
		}
	}

	public static int __emruntime_gxxx()
	{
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
		// Any other architecture code, such as ARM, loads no library and returns 0.
		return 0;
	}
}
