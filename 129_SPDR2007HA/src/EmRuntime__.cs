/*
 * Picks one of three native libraries by processor architecture and forwards a single call to it.
 * The static constructor reads the architecture value once through GetSystemInfo and caches it in
 * flag. Each call to __emruntime_gxxx compares that cached value to choose the X86, IA64 or X64
 * entry point.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
	/// <summary>
	/// Matches the layout that GetSystemInfo fills in, so field order must stay as is for each
	/// value to land in the right member.
	/// </summary>
	struct SYSTEM_INFO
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

	[DllImport("kernel32")]
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static private extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static private extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static private extern int __emruntime_gxxx_X64();  

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static private extern int __emruntime_gxxx_IA64();  

	/// <summary>
	/// Holds 0 both for an X86 result and when the query throws.
	/// </summary>
	static uint flag;

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0;

		try {
			SYSTEM_INFO si = new SYSTEM_INFO();

			GetSystemInfo(ref si);
			flag = si.dwOemId;
		} catch {
			// On failure flag stays 0, so calls go to the X86 library.
			flag = 0;
		}
	}

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static public int __emruntime_gxxx() {
		if (flag == 0) {
			return __emruntime_gxxx_X86();
		}

		if (flag == 6) {
			return __emruntime_gxxx_IA64();
		}

		if (flag == 9) {
			return __emruntime_gxxx_X64();
		}

		// Any other value returns 0 without calling native code.
		return 0;
	}
}
