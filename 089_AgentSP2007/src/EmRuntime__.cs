/*
 * Picks which of three native libraries to call for __emruntime_gxxx, based on the processor
 * architecture that Windows GetSystemInfo reports. The static constructor runs once, before the
 * first call, and stores that value in flag. Each call then routes to the matching DLL import.
 * P/Invoke loads a DLL only when one of its externs is first called, so only the library for the
 * detected architecture has to be loadable.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
	/// <summary>
	/// Holds the architecture code read in the static constructor. It stays 0 if the query throws,
	/// so failures take the x86 path.
	/// </summary>
	static private uint flag = 0;
	/// <summary>
	/// Mirrors the Win32 SYSTEM_INFO layout field by field, so that GetSystemInfo can fill it
	/// through the ref parameter.
	/// </summary>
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
	static EmRuntime__()
	{
		try
		{
			SYSTEM_INFO stSysInfo = new SYSTEM_INFO();
			GetSystemInfo(ref stSysInfo);
			flag = stSysInfo.dwOemId;
		}
		catch
		{
				flag = 0;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// 0, 6 and 9 are the Windows PROCESSOR_ARCHITECTURE values for x86, IA64 and AMD64.
		if(flag == 0)
		{
			return __emruntime_gxxx_X86();
		}
		else if(flag == 6)
		{
			return __emruntime_gxxx_IA64();
		}
		else if(flag == 9)
		{
			return __emruntime_gxxx_X64();
		}
		// Any other architecture returns 0 without calling native code.
		return 0;
	}
}
