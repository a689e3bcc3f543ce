/*
 * Loads a native helper matching the processor architecture and forwards one call to it. The
 * static constructor reads the architecture once from GetSystemInfo into flag, and
 * __emruntime_gxxx picks the DLL import for that value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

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

	/// <summary>
	/// dwOemId copied from GetSystemInfo; its low word is the Windows processor architecture code,
	/// 0 for x86, 6 for Itanium, 9 for x64.
	/// </summary>
	private static uint flag;

	[DllImport("kernel32", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.None, EntryPoint="GetSystemInfo", ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		EmRuntime__.flag = 0u;
		try
		{
			SYSTEM_INFO sYSTEM_INFO = default(SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref sYSTEM_INFO);
			EmRuntime__.flag = sYSTEM_INFO.dwOemId;
		}
		catch
		{
			// Any failure of the call leaves flag at 0, so the x86 library is used.
			EmRuntime__.flag = 0;
		}
	}

	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (EmRuntime__.flag == 0)
		{
			return EmRuntime__.__emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6)
		{
			return EmRuntime__.__emruntime_gxxx_IA64();
		}
		if (EmRuntime__.flag == 9)
		{
			return EmRuntime__.__emruntime_gxxx_X64();
		}
		// Any other architecture code returns 0 without loading a native library.
		return 0;
	}
}
