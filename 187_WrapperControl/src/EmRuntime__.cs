/*
 * Picks the native EmRuntime library that matches the processor architecture and forwards
 * __emruntime_gxxx to it. The static constructor reads the architecture once through GetSystemInfo
 * into flag. Each later call to the public __emruntime_gxxx branches on that value to one of three
 * imports, which share one entry point name but live in differently named DLLs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Set only by the static constructor and read by __emruntime_gxxx. Zero is also the failure
    /// value, so a failed GetSystemInfo call sends calls to the X86 library.
    /// </summary>
    private static uint flag;

	// interface for SYSTEM_INFO
	[StructLayout(LayoutKind.Sequential)]
	private struct SYSTEM_INFO
	{
		public UInt32 dwOemId;
		public UInt32 dwPageSize;
		public UIntPtr lpMinimumApplicationAddress;
		public UIntPtr lpMaximumApplicationAddress;
		public UIntPtr dwActiveProcessorMask;
		public UInt32 dwNumberOfProcessors;
		public UInt32 dwProcessorType;
		public UInt32 dwAllocationGranularity;
		public UInt32 dwProcessorLevel;
		public UInt32 dwProcessorRevision;
	}

	#region Reference functions
	
	[DllImport("kernel32", SetLastError = false, EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
	

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern Int32 __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern Int32 __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern Int32 __emruntime_gxxx_IA64();

	#endregion

	#region Job entry
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0;
		try
		{
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
	        GetSystemInfo(ref cpuinfo);
	        flag = cpuinfo.dwOemId;
		}
		catch
		{
			flag = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Int32 __emruntime_gxxx()
	{
		//********************************
		//flag==0   corresponds to X86
		//flag==6   corresponds to IA64
		//flag==9   corresponds to X64
		//********************************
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
		else
		{
			// Any other value returns 0 without calling into any of the three native libraries.
			return 0;
		}
	}
	#endregion
}
