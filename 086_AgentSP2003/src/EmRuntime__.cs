/*
 * Routes one native call, __emruntime_gxxx, to one of three architecture-specific DLLs that export
 * the same entry point. The static constructor reads the first field of the kernel32 system info
 * once and stores it in flag, and every later call picks its DLL from that stored value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	/// <summary>
	/// Sequential layout keeps the fields in declared order when the struct is marshalled by
	/// reference to GetSystemInfo.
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
	/// <summary>
	/// Set only by the static constructor. It becomes 0 when the query returns 0 and also when it
	/// throws, so a failed query falls back to the X86 DLL.
	/// </summary>
	static uint flag;
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0;
		try	
        {
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
			EmRuntime__.GetSystemInfo(ref cpuinfo);
			flag = cpuinfo.dwOemId;
		}    
        catch
		{
			flag = 0;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		if (flag==0)
		{
				return __emruntime_gxxx_X86();
		}
		if(flag==6)
		{
				return __emruntime_gxxx_IA64();
		}		
		if(flag==9)
		{
				return __emruntime_gxxx_X64();
		}		
		// Any other value returns 0 without loading a native DLL.
		return 0;
	}
}
