/*
 * Routes one native call to an x86, IA64 or x64 build of the same DLL export, chosen by the
 * processor architecture read once from GetSystemInfo in the static constructor. Callers use only
 * the public method; the static constructor sets flag before any call can run.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{

	/// <summary>
	/// Managed copy of the Windows SYSTEM_INFO record; only dwOemId is read, and its low word holds
	/// the processor architecture code.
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

	/// <summary>
	/// All three imports bind the same export, so only the DLL that matches the architecture is
	/// loaded, when its import is first called.
	/// </summary>
	[DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();
	
	[DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();
	
	[DllImport("kernel32", EntryPoint="GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Windows architecture codes: 0 selects x86, 6 IA64, 9 x64; any other value returns 0
		// without a native call.
		if (flag == 0)
			return __emruntime_gxxx_X86();
		if (flag == 6)
			return __emruntime_gxxx_IA64();
		if (flag == 9)
			return __emruntime_gxxx_X64();
		return 0;
	}
	
	private static uint flag ;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		flag = 0;
		// If GetSystemInfo throws, flag stays 0 and the x86 DLL is used.
		try {
			SYSTEM_INFO info = new SYSTEM_INFO();
			GetSystemInfo(ref info);
			flag = info.dwOemId;
		} catch {
			flag = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}
}
