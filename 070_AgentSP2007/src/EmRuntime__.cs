/*
 * Calls the native __emruntime_gxxx export from whichever of three processor-specific DLLs matches
 * the architecture the process runs as. The static constructor reads the architecture once through
 * GetSystemInfo and caches it in flag. Each call to __emruntime_gxxx then branches on that cached
 * value to pick the import.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


public class EmRuntime__
{

	private struct SYSTEM_INFO
	{
		/// <summary>
		/// Read whole as a uint; its low 16 bits are the processor architecture code that
		/// GetSystemInfo reports, and the upper 16 bits are reserved.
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

	[DllImport("kernel32",CallingConvention=CallingConvention.StdCall,CharSet=CharSet.Ansi,EntryPoint="GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
	/// <summary>
	/// A P/Invoke import is bound on its first call, so only the DLL for the branch taken needs to
	/// be loadable.
	/// </summary>
	[DllImport("EmRuntime_X86.dll",CharSet=CharSet.Ansi,EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();
	[DllImport("EmRuntime_X64.dll",CharSet=CharSet.Ansi,EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();
	[DllImport("EmRuntime_IA64.dll",CharSet=CharSet.Ansi,EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
	{
		try
		{
			EmRuntime__.SYSTEM_INFO sYSTEM_INFO = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref sYSTEM_INFO);
			EmRuntime__.flag = sYSTEM_INFO.dwOemId;
		}
		catch
		{
			// If GetSystemInfo throws, 0 sends every later call to the X86 library.
			EmRuntime__.flag = 0u;
		}
	}

	private static uint flag;
    [MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{

		bool flag = EmRuntime__.flag == 0u;
		checked
		{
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
						// An architecture code other than 0, 6 or 9 makes no native call and
						// returns 0.
						result = 0;
					}
				}
			}
    		return result;
		}
	}
}
