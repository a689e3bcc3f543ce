/*
 * Chooses among three native builds of one library by the processor architecture Windows reports,
 * and forwards to their shared __emruntime_gxxx export. The static constructor calls GetSystemInfo
 * once and caches the result in flag; __emruntime_gxxx then branches on that cached value, so only
 * the matching DLL is loaded, on its first call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	[StructLayout(LayoutKind.Sequential)]
	private struct SYSTEM_INFO
	{
		/// <summary>
		/// Windows overlays this slot with a 16-bit architecture code and a reserved word, so flag
		/// compares both halves.
		/// </summary>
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
		catch (Exception)
		{
			// If the call fails, flag stays 0, which sends calls to the x86 build.
			flag = 0u;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (flag == 0u)
		{
			return __emruntime_gxxx_X86();
		}
		if (flag == 6u)
		{
			return __emruntime_gxxx_IA64();
		}
		if (flag == 9u)
		{
			return __emruntime_gxxx_X64();
		}
		// Any architecture code other than 0, 6 or 9 returns 0 without loading a library.
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}
}
