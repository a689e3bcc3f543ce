/*
 * Picks one of three native libraries by processor architecture and forwards a parameterless int
 * call to that library's __emruntime_gxxx export. The static constructor reads the architecture
 * code once through GetSystemInfo into the shared flag field. Every later call to the public
 * __emruntime_gxxx branches on that cached value.
 */
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Microsoft.Win32;
public class EmRuntime__

{
	/// <summary>
	/// Field order and widths must match the native SYSTEM_INFO layout, because GetSystemInfo fills
	/// this struct in place.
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
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		EmRuntime__.flag = 0u;
		try
		{
			EmRuntime__.SYSTEM_INFO system_INFO = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref system_INFO);
			EmRuntime__.flag = system_INFO.dwOemId;
		}
		catch
		{
			// If the native call throws, flag stays 0, which __emruntime_gxxx treats as the X86
			// case.
			EmRuntime__.flag = 0u;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}
	[DllImport("kernel32", EntryPoint = "GetSystemInfo", SetLastError = false), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx", SetLastError = false), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();
	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx", SetLastError = false), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();
	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx", SetLastError = false), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// A flag of 0 calls the X86 library, 6 the IA64 one and 9 the X64 one. Any other value
		// returns 0 without loading a library.
		bool flag2 = EmRuntime__.flag == 0u;
		int result;
		if (flag2)
		{
			result = EmRuntime__.__emruntime_gxxx_X86();
		}
		else
		{
			flag2 = (EmRuntime__.flag == 6u);
			if (flag2)
			{
				result = EmRuntime__.__emruntime_gxxx_IA64();
			}
			else
			{
				flag2 = (EmRuntime__.flag == 9u);
				if (flag2)
				{
					result = EmRuntime__.__emruntime_gxxx_X64();
				}
				else
				{
					result = 0;
				}
			}
		}
		return result;
	}
	private static uint flag;
}
