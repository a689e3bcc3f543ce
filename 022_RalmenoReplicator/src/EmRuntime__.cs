/*
 * Picks one of three native DLLs by processor architecture and forwards a single call to it. The
 * static constructor reads the system info once into flag. __emruntime_gxxx then calls the X86,
 * IA64 or X64 import for flag 0, 6 or 9 and returns 0 for any other value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__ {
	[StructLayout(LayoutKind.Sequential)] 
	private struct SYSTEM_INFO {
		public uint    dwOemId;
		public uint    dwPageSize;
		public UIntPtr lpMinimumApplicationAddress;
		public UIntPtr lpMaximumApplicationAddress;
		public UIntPtr dwActiveProcessorMask;
		public uint    dwNumberOfProcessors;
		public uint    dwProcessorType;
		public uint    dwAllocationGranularity;
		public uint    dwProcessorLevel;
		public uint    dwProcessorRevision;
	};
	
	[DllImport("kernel32", EntryPoint="GetSystemInfo", CharSet = CharSet.Auto)]  [MethodImplAttribute(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx"            )]  [MethodImplAttribute(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86 ();
	[DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx"            )]  [MethodImplAttribute(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64 ();
	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx"           )]  [MethodImplAttribute(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();
	
	static uint flag = 0;
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static EmRuntime__ () {
		try {
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
			GetSystemInfo (ref cpuinfo);
			// dwOemId shares its storage with the processor architecture word of the Windows
			// SYSTEM_INFO structure, so 0, 6 and 9 match the x86, IA64 and x64 architecture codes.
			flag = cpuinfo.dwOemId;
		} catch {
			// If the call throws, flag falls back to 0, which selects the X86 DLL.
			flag = 0;
		}
	}
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx () {
		if        (flag == 0) {  return __emruntime_gxxx_X86 ();
		} else if (flag == 6) {  return __emruntime_gxxx_IA64();
		} else if (flag == 9) {  return __emruntime_gxxx_X64 ();
		} else    {              return 0;
		}
	}
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public EmRuntime__ () {
	}
}
