/*
 * Picks a processor-specific native build of the __emruntime_gxxx export. The static constructor
 * reads the processor architecture once from GetSystemInfo into flag. The public wrapper then
 * forwards to the matching DLL import.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

public class EmRuntime__
{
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
	/// Processor architecture code taken from dwOemId, shared by all callers; stays 0 if
	/// GetSystemInfo throws.
	/// </summary>
	private static uint flag;

	[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0u;
		try
		{
			SYSTEM_INFO cpuinfo;
			cpuinfo = default(SYSTEM_INFO);
			GetSystemInfo(ref cpuinfo);
			flag = cpuinfo.dwOemId;
		}
		catch
		{
			// On failure flag falls back to 0, so calls take the x86 import.
			flag = 0u;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	/// <summary>
	/// Maps the Windows architecture codes 0 (Intel), 6 (IA64) and 9 (AMD64) to their DLLs; for
	/// example, flag 9 calls EmRuntime_X64.dll. Any other value returns 0 without a native call.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (!(flag == 0))
		{
			if (!(flag == 6))
			{
				if (!(flag == 9))
				{
					return 0;
				}
				return __emruntime_gxxx_X64();
			}
			return __emruntime_gxxx_IA64();
		}
		return __emruntime_gxxx_X86();
	}
}
