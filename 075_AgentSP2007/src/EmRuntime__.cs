/*
 * Picks a processor-specific native library at run time and forwards calls to its __emruntime_gxxx
 * export. The static constructor asks Windows for system information once and keeps the first
 * SYSTEM_INFO field in flag. The public __emruntime_gxxx then branches on that value to the X86,
 * IA64 or X64 import. Each import names a different DLL, and P/Invoke loads a library only on the
 * first call to it, so only the library for the detected branch has to be present.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
	/// <summary>
	/// Sequential layout lets GetSystemInfo fill the fields by position; only dwOemId is read
	/// afterwards.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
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

	/// <summary>
	/// Set by the static constructor before any member of the class is used; 0 also stands for a
	/// failed query, so that case takes the X86 path.
	/// </summary>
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
		flag = 0u;
		try
		{
			SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref cpuinfo);
			EmRuntime__.flag = cpuinfo.dwOemId;
		}
		catch
		{
			EmRuntime__.flag = 0u;
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Example: flag 9 fails the 0 and 6 checks and calls the X64 import; a value such as 5
		// matches no branch and returns 0 without any native call.
		if (EmRuntime__.flag == 0u)
		{
			return __emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6u)
		{
			return __emruntime_gxxx_IA64();
		}
		
		if (EmRuntime__.flag == 9u)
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
