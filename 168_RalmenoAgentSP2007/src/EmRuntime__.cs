/*
 * Picks a native library by processor architecture and passes a call through to that library's
 * exported __emruntime_gxxx function. The static constructor reads the architecture once, through
 * GetSystemInfo, into flag. __emruntime_gxxx then branches on that value to call the X86, IA64 or
 * X64 import.
 */
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public unsafe class EmRuntime__
{
	private static uint flag;
	[DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private unsafe static extern int __emruntime_gxxx_X86();
	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private unsafe static extern int __emruntime_gxxx_X64();
	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private unsafe static extern int __emruntime_gxxx_IA64();
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		EmRuntime__.flag = 0u;
		try
		{
			EmRuntime__.SYSTEM_INFO cpuinfo = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref cpuinfo);
			// In the native struct, dwOemId overlays the processor architecture word, so flag ends
			// up holding the architecture code that __emruntime_gxxx tests.
			EmRuntime__.flag = cpuinfo.dwOemId;
		}
		catch
		{
			// If the call to GetSystemInfo fails, flag falls back to 0, so later calls take the
			// X86 branch.
			EmRuntime__.flag = 0u;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public unsafe static int __emruntime_gxxx()
	{
		if (EmRuntime__.flag == 0u)
		{
			return EmRuntime__.__emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6u)
		{
			return EmRuntime__.__emruntime_gxxx_IA64();
		}
		if (EmRuntime__.flag == 9u)
		{
			return EmRuntime__.__emruntime_gxxx_X64();
		}
		// Any other architecture value returns 0 and loads none of the libraries.
		return 0;
	}
	/// <summary>
	/// The field order and types must match the native SYSTEM_INFO layout, because GetSystemInfo
	/// fills this struct by reference.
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
