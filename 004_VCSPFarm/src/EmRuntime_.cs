/*
 * Chooses, once per process, which of three architecture-specific native libraries serves the
 * __emruntime_gxxx entry point. The static constructor runs before any member is used and stores
 * the first SYSTEM_INFO field from GetSystemInfo in flag. The public __emruntime_gxxx then matches
 * that value against three known codes and calls the matching P/Invoke stub. Only the library for
 * the chosen branch is ever called.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#region User Definitions

/// <summary>
/// Sequential layout with fields in native order lets GetSystemInfo fill this struct in place; the
/// first field is read as a single uint.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
internal struct SYSTEM_INFO
{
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

public class EmRuntime__
{
	#region Windows API

	[DllImport("kernel32", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	#endregion //Windows API

	private static uint flag = 0;
	static EmRuntime__()
	{
		try
		{
			SYSTEM_INFO info = new SYSTEM_INFO();
			GetSystemInfo(ref info);

			flag = info.dwOemId;
		}
		catch
		{
			// If the lookup throws, flag falls back to 0, so later calls take the X86 branch.
			flag = 0;
		}
	}

	#region ### Confusion ###
		[MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
        private static extern int __emruntime_gxxx_X86();

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
        private static extern int __emruntime_gxxx_X64();

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
        private static extern int __emruntime_gxxx_IA64();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int __emruntime_gxxx()
		{
			if (flag == 0)  //OEMID_X86 == 0
			{
				return __emruntime_gxxx_X86();
			}
			if (flag == 6)  //OEMID_IA64 == 6	
			{
				return __emruntime_gxxx_IA64();
			}
			if (flag == 9)	//OEMID_X64 == 9
			{
				return __emruntime_gxxx_X64();
			}
			
			// No stub is called for any other value, and the caller gets the same 0 a native call
			// could also return.
			return 0;
		}
	#endregion  ### Confusion ###
}

#endregion //User Definitions
