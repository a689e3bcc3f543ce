/*
 * Routes one call to a native helper library built for the processor architecture the process
 * reports. The static constructor asks Windows for system information once and keeps the
 * architecture field in flag. __emruntime_gxxx then picks the X86, IA64 or X64 library by that
 * value, and each library is called through the same exported entry point.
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
	/// Stays 0 when the lookup fails, so a failed lookup takes the x86 path.
	/// </summary>
	private static uint flag = 0;
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		try
		{
			SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
			GetSystemInfo(ref cpuinfo);
			// dwOemId overlays the architecture word of the native structure and is read here as a
			// 32-bit value.
			flag = cpuinfo.dwOemId;
		}
		catch
		{
			flag = 0;
		}
	}
	[DllImport("kernel32")]
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// 0, 6 and 9 match the Windows architecture codes for Intel x86, IA64 and AMD64; any other
		// code returns 0 without loading a library.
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
			return 0;
	}
	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private extern static Int32 __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private extern static Int32 __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private extern static Int32 __emruntime_gxxx_IA64();
	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__() { }
}
