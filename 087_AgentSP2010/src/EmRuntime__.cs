/*
 * Picks a native library by processor architecture and forwards one call to it. The static
 * constructor runs once, before first use, and stores the architecture code from the Win32
 * GetSystemInfo call in flag. __emruntime_gxxx then calls the matching entry point in the x86, x64
 * or IA64 library.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

public class EmRuntime__
{
	/// <summary>
	/// Sequential layout keeps the fields in the Win32 order, since GetSystemInfo fills the struct
	/// by position.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]private struct SYSTEM_INFO
	{
		/// <summary>
		/// In Win32 this field overlaps the processor architecture code, which the dispatcher
		/// reads.
		/// </summary>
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
	[DllImport("kernel32", EntryPoint="GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
	private extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private extern static int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private extern static int __emruntime_gxxx_X64();

	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private extern static int __emruntime_gxxx_IA64();

	/// <summary>
	/// 0 is both the x86 code and the value kept when the system query fails.
	/// </summary>
	private static uint	flag = 0;
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0;
		// If GetSystemInfo throws, flag is reset to 0, so the x86 library is used.
		try
		{
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
			GetSystemInfo(ref cpuinfo);
			flag = cpuinfo.dwOemId;
		}
		catch {	flag = 0; }
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Per Win32 constants, 0 is x86, 6 is IA64 and 9 is x64. Any other value returns 0 without
		// calling native code.
		if   (flag == 0)	return __emruntime_gxxx_X86();
		else if (flag == 6)	return __emruntime_gxxx_IA64();
		else if (flag == 9)	return __emruntime_gxxx_X64();
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{}
}
