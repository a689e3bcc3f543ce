/*
 * Calls the native __emruntime_gxxx entry point from whichever EmRuntime library matches the
 * processor architecture. The static constructor reads the architecture once through GetSystemInfo
 * and keeps it in flag. Each later call to __emruntime_gxxx branches on that stored value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
	/// <summary>
	/// Sequential layout lets GetSystemInfo fill the fields in declaration order when the struct is
	/// passed by ref.
	/// </summary>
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

	/// <summary>
	/// Set only by the static constructor; 0 there also stands for a failed GetSystemInfo call.
	/// </summary>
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

	/// <summary>
	/// Runs once, before the first use of the type. If GetSystemInfo throws, for example because it
	/// cannot be found, the catch leaves flag at 0.
	/// </summary>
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
			flag = 0u;
		}
	}

	/// <summary>
	/// flag 0 calls the X86 library, 6 calls the IA64 one and 9 the X64 one. Any other value
	/// returns 0 without a native call. Because a failed GetSystemInfo also leaves flag at 0, that
	/// case goes to the X86 library as well.
	/// </summary>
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
		return 0;
	}
}
