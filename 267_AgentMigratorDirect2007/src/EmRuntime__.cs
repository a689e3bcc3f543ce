/*
 * Calls one of three native libraries that export the same __emruntime_gxxx entry point, choosing
 * it by the processor architecture Windows reports. The static constructor reads that value once
 * into flag before any member runs, and the public method branches on it. If GetSystemInfo throws,
 * flag stays 0 and the x86 library is used.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
	/// <summary>
	/// Fills the SYSTEM_INFO struct below from kernel32; the struct's field order must match the
	/// native layout for the values to land in the right fields.
	/// </summary>
	[DllImport("kernel32", EntryPoint="GetSystemInfo")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

	/// <summary>
	/// P/Invoke resolves a library only on its first call, so the two libraries that are not chosen
	/// are never loaded.
	/// </summary>
	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		EmRuntime__.flag = 0u;
		try
		{
			EmRuntime__.SYSTEM_INFO system_INFO = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref system_INFO);
			// The low 16 bits of the first field hold the processor architecture: 0 for x86, 6 for
			// IA64 and 9 for x64, which the checks in __emruntime_gxxx test.
			EmRuntime__.flag = system_INFO.dwOemId;
		}
		catch
		{
			// Falls back to 0, the x86 value.
			EmRuntime__.flag = 0u;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		bool flag = EmRuntime__.flag == 0u;
		int result;
		if (flag)
		{
			result = EmRuntime__.__emruntime_gxxx_X86();
		}
		else
		{
            flag = (EmRuntime__.flag == 6u);
			if (flag)
			{
				result = EmRuntime__.__emruntime_gxxx_IA64();
			}
			else
			{
				flag = (EmRuntime__.flag == 9u);
				if (flag)
				{
					result = EmRuntime__.__emruntime_gxxx_X64();
				}
				else
				{
					// Any other architecture, such as ARM, returns 0 without loading a library.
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

	private static uint flag;

	/// <summary>
	/// Marshalled sequentially, so the UIntPtr fields are 4 bytes in a 32-bit process and 8 in a
	/// 64-bit one, matching the native pointer-sized members.
	/// </summary>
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
}
