/*
 * Calls a native function from one of three platform-specific libraries, choosing the library from
 * the processor information Windows reports. The static constructor runs GetSystemInfo once and
 * keeps the first field of the result in flag; if that call throws, flag stays 0. Each call to
 * __emruntime_gxxx then dispatches on the cached value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	[StructLayout(LayoutKind.Sequential)]
	private struct SYSTEM_INFO
	{
		public uint dwOemId;

		public uint dwPageSize;

		public UIntPtr lpMinimumApplicationAddress;

		public UIntPtr lpMaximumApplicationAddress;

		public UIntPtr dwActiveProcessorMask;

		public uint dwNumberOfProcessors;

		public uint dwProcessorType;

		public uint dwAllocationGranularity;

		public uint dwProcessorLevel;

		public uint dwProcessorRevision;
	}

	private static uint flag;

	[DllImport("kernel32")]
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
		flag = 0u;
		try
		{
			SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
			GetSystemInfo(ref cpuinfo);
			flag = cpuinfo.dwOemId;
		}
		catch
		{
			// Because flag falls back to 0, a failed query selects the X86 library.
			flag = 0u;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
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
		// Any other value calls no library and returns 0. P/Invoke binds a library on its first
		// call, so only the selected library needs to be present.
		return 0;
	}
}
