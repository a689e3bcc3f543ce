/*
 * Forwards one native call to whichever of three architecture-specific DLLs matches the processor.
 * The static constructor queries GetSystemInfo once and stores the result in a shared field. The
 * public wrapper checks that field on every call to choose the import.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		try
		{
			SYSTEM_INFO info = default(SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref info);
			// The low word of this field holds the processor architecture; 0, 6 and 9 are the
			// Windows codes matching the X86, IA64 and X64 DLL names.
			EmRuntime__.flag = info.dwOemId;
		}
		catch
		{
			// If the query fails, the flag falls back to 0, so later calls go to the X86 DLL.
			EmRuntime__.flag = 0U;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	[DllImport("kernel32", EntryPoint="GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (EmRuntime__.flag == 0U)
		{
			return EmRuntime__.__emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6U)
		{
			return EmRuntime__.__emruntime_gxxx_IA64();
		}
		if (EmRuntime__.flag == 9U)
		{
			return EmRuntime__.__emruntime_gxxx_X64();
		}
		// Any other architecture returns 0 without loading a DLL, which callers cannot tell apart
		// from a native result of 0.
		return 0;
	}

	private static uint flag;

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

		public uint dwProcessorLevel;

		public uint dwProcessorRevision;
	}
}
