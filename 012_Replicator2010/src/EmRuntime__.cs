/*
 * Picks a native __emruntime_gxxx export from one of three architecture-specific DLLs and forwards
 * the call to it. The static constructor reads the processor architecture once through
 * GetSystemInfo and stores it in flag, and __emruntime_gxxx branches on that cached value on every
 * call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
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

	/// <summary>
	/// Holds the first SYSTEM_INFO field, whose low word is the Windows processor architecture
	/// code: 0 is x86, 6 is IA-64 and 9 is x64.
	/// </summary>
	private static uint flag;

	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X86();

	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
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
			// Any failure leaves flag at 0, so later calls go to the x86 DLL.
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
		// Any other architecture code returns 0 without calling native code.
		return 0;
	}
}
