/*
 * Chooses, once per process, which of three native libraries answers the __emruntime_gxxx call,
 * based on the processor architecture Windows reports. The static constructor fills flag from
 * GetSystemInfo before any member is used. __emruntime_gxxx then forwards to the X86, IA64 or X64
 * import according to that value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
	// Fields
	private static uint flag;

	// Methods
	[DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		EmRuntime__.flag = 0;
		try
		{
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
			GetSystemInfo(ref cpuinfo);
			// dwOemId shares its storage with the processor architecture word of the Windows
			// structure, which is why the values 0, 6 and 9 are tested below.
			EmRuntime__.flag = cpuinfo.dwOemId;
		}
		catch
		{
			// If GetSystemInfo fails, flag stays 0, so calls fall through to the X86 library.
			EmRuntime__.flag = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (EmRuntime__.flag == 0)
		{
			return EmRuntime__.__emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6)
		{
			return EmRuntime__.__emruntime_gxxx_IA64();
		}
		if (EmRuntime__.flag == 9)
		{
			return EmRuntime__.__emruntime_gxxx_X64();
		}
		// Any other architecture value returns 0 without loading any native library.
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	/// <summary>
	/// Field order and types follow the Windows SYSTEM_INFO layout, because the native call fills
	/// this struct by position.
	/// </summary>
	private struct SYSTEM_INFO
	{
		public uint dwOemId;
		public uint dwPageSize;
		public IntPtr lpMinimumApplicationAddress;
		public IntPtr lpMaximumApplicationAddress;
		public UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public ushort dwProcessorLevel;
		public ushort dwProcessorRevision;
	}
}
