/*
 * Calls a native routine named __emruntime_gxxx from one of three DLLs, choosing the DLL from the
 * processor information Windows reports. The static constructor calls GetSystemInfo once and keeps
 * dwOemId in flag. __emruntime_gxxx then branches on that value and returns the native result.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	private struct SYSTEM_INFO
	{
		public uint dwOemId;

		public uint dwPageSize;

		public System.IntPtr lpMinimumApplicationAddress;

		public System.IntPtr lpMaximumApplicationAddress;

		public System.UIntPtr dwActiveProcessorMask;

		public uint dwNumberOfProcessors;

		public uint dwProcessorType;

		public uint dwAllocationGranularity;

		public uint dwProcessorLevel;

		public uint dwProcessorRevision;
	}

	private static uint flag;

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		// If GetSystemInfo throws, flag stays 0, which selects the X86 library.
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
		// A flag of 0 calls the X86 DLL, 6 calls IA64 and 9 calls X64. Any other value returns 0
		// without loading a library.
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
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}
}
