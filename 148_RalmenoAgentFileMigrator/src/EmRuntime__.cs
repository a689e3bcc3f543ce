/*
 * Picks one of three native libraries by the processor architecture Windows reports, and forwards
 * a single call into it. The static constructor calls GetSystemInfo once and caches the dwOemId
 * field in flag. __emruntime_gxxx then routes on that cached value, so a native library is only
 * resolved when that method first reaches its import.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
	private static uint flag;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		EmRuntime__.flag = 0U;
		try
		{
			EmRuntime__.SYSTEM_INFO system_INFO = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref system_INFO);
			EmRuntime__.flag = system_INFO.dwOemId;
		}
		catch
		{
			// Zero is also the value routed to the X86 library, so a failed query falls back to
			// that library instead of returning 0.
			EmRuntime__.flag = 0U;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Example: flag 9 fails the 0 and 6 tests and reaches the X64 import; any value other than
		// 0, 6 or 9 returns 0 without calling native code.
		bool flag = EmRuntime__.flag == 0U;
		int result;
		if (flag)
		{
			result = EmRuntime__.__emruntime_gxxx_X86();
		}
		else
		{
			flag = (EmRuntime__.flag == 6U);
			if (flag)
			{
				result = EmRuntime__.__emruntime_gxxx_IA64();
			}
			else
			{
				flag = (EmRuntime__.flag == 9U);
				if (flag)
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	private struct SYSTEM_INFO
	{
		public uint dwOemId;

		public uint dwPageSize;

		/// <summary>
		/// The UIntPtr fields follow the process's pointer size, so the struct's size depends on
		/// whether the process is 32- or 64-bit.
		/// </summary>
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
