/*
 * Picks a processor-specific native library at run time: the static constructor reads the first
 * SYSTEM_INFO field from GetSystemInfo into flag, and __emruntime_gxxx forwards to the same-named
 * export of the X86, IA64 or X64 DLL that matches it. Unmatched values return 0 without any native
 * call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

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

		public ushort dwProcessorLevel;

		public ushort dwProcessorRevision;
	}

	/// <summary>
	/// Keeps the raw value read once at type initialization; 0 also covers a failed call, which
	/// routes later calls to the X86 library.
	/// </summary>
	private static uint flag;

	[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// The values 0, 6 and 9 match the Windows processor architecture codes for x86, Itanium
		// and x64.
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
	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();
}
