/*
 * Reads the processor architecture once, on first use of the class, and routes each
 * __emruntime_gxxx call to the same-named entry point in the native library for that architecture.
 * The static constructor fills flag, and each call branches on it. An x86 code or a failed query
 * picks EmRuntime_X86.dll. Any other code returns 0 without calling native code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__{
	struct SYSTEM_INFO
	{
		/// <summary>
		/// In the Windows API this field shares storage with the processor architecture code, which
		/// flag is compared against.
		/// </summary>
		public uint dwOemId;
		public uint dwPageSize;
		public IntPtr lpMinimumApplicationAddress;
		public IntPtr lpMaximumApplicationAddress;
		public UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public uint dwProcessorLevel;
		public uint dwProcessorRevision;
	};

	private static uint flag;
	[DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86 ();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64 ();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64 ();

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__ ()
	{
		flag = 0;
		try
		{
			SYSTEM_INFO system_Info = default(SYSTEM_INFO);
			GetSystemInfo(ref system_Info);
			flag = system_Info.dwOemId;
		}
		catch
		{
			// Falling back to 0 makes the x86 library the default when the query throws.
			flag = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx ()
	{
		if (flag == 0) {
			return __emruntime_gxxx_X86 ();
		}
		if (flag == 6) {
			return __emruntime_gxxx_IA64 ();
		}
		if (flag == 9) {
			return __emruntime_gxxx_X64 ();
		}
		return 0;
	}
}
