/*
 * Reads the processor architecture once, in the static constructor, and sends each
 * __emruntime_gxxx call to the matching x86, x64 or Itanium native library export, or returns 0.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__
{
	[StructLayout(LayoutKind.Sequential)]
	private struct SYSTEM_INFO
	{
		/// <summary>
		/// Read as one uint, this spans the architecture code and reserved word at the start of the
		/// struct; it is the only field used.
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

	[DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	private static uint flag;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0u;
		try
		{
			SYSTEM_INFO cpuinfo=default(SYSTEM_INFO);
			GetSystemInfo(ref cpuinfo);
			// In the Windows constants, 0 means x86, 6 means Itanium and 9 means x64.
			flag = cpuinfo.dwOemId;
		}
		catch
		{
			// If the call fails, the code falls back to 0, which sends calls to the x86 library.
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
		// Any other code returns 0 without a native call.
		return 0;
	}
}
