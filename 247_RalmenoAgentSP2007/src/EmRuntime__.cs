/*
 * Picks a native library by processor architecture and calls the function it exports. The static
 * constructor asks Windows once for SYSTEM_INFO and keeps the dwOemId value in flag.
 * __emruntime_gxxx then routes to the X86, IA64 or X64 DLL, or returns 0.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__
{

	/// <summary>
	/// Sequential layout lets GetSystemInfo fill the fields in declaration order through the ref
	/// parameter.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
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

	private static uint flag = 0u;

	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("kernel32", EntryPoint="GetSystemInfo")]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X86();

	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_X64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
	private static extern int __emruntime_gxxx_IA64();

	/// <summary>
	/// If the native call throws for any reason, flag stays 0, and later calls then go to the X86
	/// library.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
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
		// Example: flag 6 calls the IA64 library and flag 9 calls the X64 library. Any value other
		// than 0, 6 or 9 returns 0 without loading a library.
		if (flag == 0)
		{
			return __emruntime_gxxx_X86();
		}
		if (flag == 6)
		{
			return __emruntime_gxxx_IA64();
		}
		if (flag == 9)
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
