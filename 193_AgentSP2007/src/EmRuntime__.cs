/*
 * Calls one native export, __emruntime_gxxx, from whichever of three architecture-specific DLLs
 * matches the current processor. The static constructor reads the architecture once from
 * GetSystemInfo and stores it in flag, and every later call branches on that cached value. Native
 * libraries load only when their import is first called, so only the matching DLL is needed.
 */
using System;

public class EmRuntime__
{
	private static UInt32 flag;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0;
		try
		{
			SYSTEM_INFO sysInfo = new SYSTEM_INFO();
			EmRuntime__.GetSystemInfo(ref sysInfo);
			// This first field overlaps the native architecture code; __emruntime_gxxx treats 0 as
			// X86, 6 as IA64 and 9 as X64.
			flag = sysInfo.dwOemId;
		}
		catch
		{
			// A failure gives the same value as X86, so calls then go to the X86 library.
			flag = 0;
		}
	}
	
	
	[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (flag == 0)
		{
			return __emruntime_gxxx_X86();
		}
		else if (flag == 6)
		{
			return __emruntime_gxxx_IA64();
		}
		else if (flag == 9)
		{
			return __emruntime_gxxx_X64();
		}
		// Any other architecture returns 0 without calling native code.
		return 0;
	}

	/// <summary>
	/// Fields follow the native layout in order, and the pointer-sized fields let one definition
	/// fit both 32- and 64-bit processes.
	/// </summary>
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
}
