/*
 * Picks, at run time, which architecture-specific native library serves the __emruntime_gxxx
 * entry. The static constructor asks Windows for system information once and keeps the
 * processor-architecture code in flag. The public method then dispatches by that code, so only the
 * matching DLL is loaded.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__
{
	[StructLayout(LayoutKind.Sequential)]
	private struct SYSTEM_INFO
	{
		/// <summary>
		/// The code reads this field as a whole uint; the dispatch compares it against
		/// processor-architecture codes.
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
		flag = 0u;
		try
		{
			SYSTEM_INFO lpSystemInfo = default(SYSTEM_INFO);
			GetSystemInfo(ref lpSystemInfo);
			flag = lpSystemInfo.dwOemId;
		}
		catch
		{
			// A failed call leaves flag at 0, which the dispatch treats as x86.
			flag = 0u;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Windows uses 0, 6 and 9 for x86, Itanium and x64, so a 64-bit PC reports 9 and is routed
		// to EmRuntime_X64.dll.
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
		// Any other architecture code returns 0 without calling a native library.
		return 0;
	}
}
