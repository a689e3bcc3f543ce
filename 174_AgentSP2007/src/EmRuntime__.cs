/*
 * Chooses one of three native libraries that export the same entry point and forwards the call to
 * it. The choice rests on a processor value that the static constructor reads once through
 * GetSystemInfo. The type initializer runs before __emruntime_gxxx, so flag is already set when
 * the dispatch compares it. If the query throws, flag stays 0 and the X86 library is used.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__ {

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__ () {
		flag = 0x00000000;
		try {
			SYSTEM_INFO _si = new SYSTEM_INFO();
			GetSystemInfo(ref _si);
			flag = _si.dwOemId;
		} catch {
			flag = 0x00000000;
		}
	}

	private static uint flag;

	/// <summary>
	/// Field order and sizes follow the Win32 SYSTEM_INFO layout so that GetSystemInfo can fill it
	/// by reference; reordering fields would scramble the values read.
	/// </summary>
	private struct SYSTEM_INFO {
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

	[DllImport("kernel32", EntryPoint="GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll" , EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();
	[DllImport("EmRuntime_X64.dll" , EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();
	[DllImport("EmRuntime_IA64.dll" , EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx() {
		if (flag == 0x00000000)
			return __emruntime_gxxx_X86();
		if (flag == 0x00000006)
			return __emruntime_gxxx_IA64();
		if (flag == 0x00000009)
			return __emruntime_gxxx_X64();
		// Any flag other than 0, 6 or 9 returns 0 without calling any native library.
		return 0;
	}
}
