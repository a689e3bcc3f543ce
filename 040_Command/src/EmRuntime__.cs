/*
 * Chooses one of three native libraries that export the same __emruntime_gxxx entry point, based
 * on the processor architecture. The static constructor reads the architecture code once through
 * GetSystemInfo and stores it in flag. __emruntime_gxxx then forwards each call to the matching
 * import.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
	[StructLayout(LayoutKind.Sequential)]
	private struct SYSTEM_INFO
	{
		public uint dwOemId;
		public uint dwPageSize;
		public UIntPtr lpMinimumApplicationAddress;
		public UIntPtr lpMaximumApplicationAddress;
		public UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public uint dwProcessorLevel;
		public uint dwProcessorRevision;
	}

	[DllImport("kernel32")]
	[MethodImpl(MethodImplOptions.NoInlining)] 
	private extern static void GetSystemInfo(ref SYSTEM_INFO	cpuinfo);
	
	[DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)] 
	extern static private int __emruntime_gxxx_X86();
	
	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)] 
	extern static private int __emruntime_gxxx_X64();
	
	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[MethodImpl(MethodImplOptions.NoInlining)] 
	extern static private int __emruntime_gxxx_IA64();
	
	/// <summary>
	/// Windows processor architecture code read from dwOemId; 0 means x86, 6 Itanium, 9 x64.
	/// </summary>
	static uint flag;
	
	[MethodImpl(MethodImplOptions.NoInlining)] 
	static EmRuntime__()
	{
		flag = 0;

		try 
		{
			SYSTEM_INFO info = new SYSTEM_INFO();
			GetSystemInfo(ref info);
			flag = info.dwOemId;
		}  
		catch
		{
			// A failed native call leaves 0, so x86 becomes the fallback.
			flag = 0;
		} 

	}
	
	[MethodImpl(MethodImplOptions.NoInlining)] 
	static public int __emruntime_gxxx()
	{
		if(flag == 0)
			return __emruntime_gxxx_X86();

		if(flag == 6)
			return __emruntime_gxxx_IA64();

		if(flag == 9)
			return __emruntime_gxxx_X64();
	
		// Any other architecture code returns 0 without loading a native library.
		return 0;		
	}
}
