using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Security.Permissions;

public class EmRuntime__
{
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

	[DllImport("kernel32"), MethodImplAttribute(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
	/// <summary>
	/// Each import binds the same exported entry point from a different per-architecture DLL.
	/// </summary>
	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	
	[MethodImplAttribute(MethodImplOptions.NoInlining)]	
	private static extern int __emruntime_gxxx_X86();
	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	
	[MethodImplAttribute(MethodImplOptions.NoInlining)]	
	private static extern int __emruntime_gxxx_X64();
	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	
	[MethodImplAttribute(MethodImplOptions.NoInlining)]	
	private static extern int __emruntime_gxxx_IA64();

	[MethodImplAttribute(MethodImplOptions.NoInlining)]	
	static EmRuntime__()
	{
		// Set before the query so a failure or an early exit still leaves a defined value.
		cpu = 0;
		try 
		{ 
			// The reported architecture picks which native library is called; if the query throws,
			// it falls back to 0, the x86 branch.
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO(); GetSystemInfo(ref cpuinfo); cpu = cpuinfo.dwOemId;
		}
		catch 
		{ 
			cpu = 0;
		}
	}

	[MethodImplAttribute(MethodImplOptions.NoInlining)]	
	public static int __emruntime_gxxx()
	{
		// Only the library in the matching branch is loaded on first call, so the other two DLLs
		// need not be present. Any other architecture returns 0.
		if (cpu == 0) return __emruntime_gxxx_X86();
		else if (cpu == 6) return __emruntime_gxxx_IA64();
		else if (cpu == 9) return __emruntime_gxxx_X64();
		else return 0;
	}

	private static uint cpu;
}
