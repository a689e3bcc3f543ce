/*
 * Picks, from the processor architecture that Windows reports, which native EmRuntime library to
 * call, and forwards the call to it. A static constructor reads the architecture code once through
 * GetSystemInfo into flag. Each later call to __emruntime_gxxx uses that cached code to choose the
 * x86, IA64 or x64 entry point.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
	/// <summary>
	/// Sequential layout keeps the field order that GetSystemInfo writes into.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct SYSTEM_INFO
	{
		public uint dwOemId;
		public uint dwPageSize;
		public IntPtr lpMinimumApplicationAddress;
		public IntPtr lpMaximumApplicationAddress;
		public UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public uint dwProcessorLevel;
		public uint dwProcessorRevision;
	}

	/// <summary>
	/// Architecture code cached by the static constructor. Zero is both the x86 code and the
	/// fallback when the query fails.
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
		// If GetSystemInfo throws, for example because kernel32 cannot be loaded, flag stays 0 and
		// the x86 library is used.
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Example: a reported code of 9 skips the first two checks and calls the x64 export. Codes
		// other than 0, 6 and 9 return 0 without any native call.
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}
}
