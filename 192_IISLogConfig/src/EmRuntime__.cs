/*
 * Calls the native `__emruntime_gxxx` export from the library built for the current processor
 * architecture. The static constructor asks Windows for system info once and caches `dwOemId` in
 * `flag`. Each later call branches on that cached value: 0 selects X86, 6 selects IA64 and 9
 * selects X64.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
	/// <summary>
	/// Sequential layout mirrors the Win32 SYSTEM_INFO structure, which GetSystemInfo fills in
	/// place through the ref argument.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct SYSTEM_INFO
	{
		/// <summary>
		/// In Win32 this is a union of the processor architecture with a reserved word, read here
		/// as one 32-bit value.
		/// </summary>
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
	};

	[DllImport("kernel32", CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.Ansi)]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();
	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.Ansi)]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();
	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.Ansi)]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	/// <summary>
	/// Stays 0 when GetSystemInfo throws, so a failed query falls back to the X86 library.
	/// </summary>
	private static uint flag = 0u;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		bool flag = !(EmRuntime__.flag == 0u);
		int result;
		if (flag)
		{
			flag = !(EmRuntime__.flag == 6u);
			if (flag)
			{
				flag = !(EmRuntime__.flag == 9u);
				if (flag)
				{
					// Any other architecture value loads no native library and returns 0.
					result = 0;
				}
				else
				{
					result = EmRuntime__.__emruntime_gxxx_X64();
				}
			}
			else
			{
				result = EmRuntime__.__emruntime_gxxx_IA64();
			}
		}
		else
		{
			result = EmRuntime__.__emruntime_gxxx_X86();
		}
		return result;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		try
		{
			EmRuntime__.SYSTEM_INFO sYSTEM_INFO;
			sYSTEM_INFO = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref sYSTEM_INFO);
			EmRuntime__.flag = sYSTEM_INFO.dwOemId;
		}
		catch
		{
			EmRuntime__.flag = 0u;
		}
	}
}
