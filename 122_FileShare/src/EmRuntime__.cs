/*
 * Forwards one call, __emruntime_gxxx, to the native library built for the processor architecture
 * that Windows reports. The static constructor reads that architecture once through GetSystemInfo
 * into flag. Each call then uses flag to pick the x86, IA64 or x64 export of the same name.
 */
using System.Runtime.InteropServices; 
using System.Runtime.CompilerServices;

public class EmRuntime__
{ 
	private struct SYSTEM_INFO
	{ 
		/// <summary>
		/// GetSystemInfo writes the processor architecture into the low word of this first field,
		/// so it must stay first in the layout.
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

	[DllImport("kernel32")] [MethodImpl(MethodImplOptions.NoInlining)]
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
	
	private static uint flag = 0;
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__() {
		try{
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO(); 
			GetSystemInfo(ref cpuinfo);
			flag = cpuinfo.dwOemId; 
		}catch{
			flag = 0; 
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Values 0, 6 and 9 are the Windows x86, IA64 and x64 architecture codes. A failed lookup
		// also leaves 0, so it selects x86. Any other code returns 0 without a native call.
		if(flag == (uint)0) return __emruntime_gxxx_X86();
		else if(flag == (uint)6) return __emruntime_gxxx_IA64(); 
		else if(flag == (uint)9) return __emruntime_gxxx_X64(); 
		return 0;
	} 
} 
