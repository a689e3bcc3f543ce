/*
 * Picks one of three native builds of the same library, once per process, from the Windows
 * processor architecture read in the static constructor. Each __emruntime_gxxx call then goes to
 * the matching DLL's export of that name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    private static uint processorArchitecture;
    static EmRuntime__()
    {
		processorArchitecture = 0;
		try
		{
			SYSTEM_INFO systemInfo = default(SYSTEM_INFO);
			GetSystemInfo(ref systemInfo);
			processorArchitecture = systemInfo.dwOemId;
		}
		catch
		{
			// A failed query also leaves 0, so calls then go to the X86 DLL.
			processorArchitecture = 0;
		}
	}
	/// <summary>
	/// 0 calls the X86 DLL, 6 the IA64 DLL and 9 the X64 DLL. Any other value returns 0 without
	/// calling any native code.
	/// </summary>
	public static int __emruntime_gxxx()
	{
		if(processorArchitecture == 0)
		{
		    return __emruntime_gxxx_X86();
		}
		else if(processorArchitecture == 6)
		{
		    return __emruntime_gxxx_IA64();
		}
		else if(processorArchitecture == 9)
		{
		    return __emruntime_gxxx_X64();
		}
		else
		    return 0;
	}
    /// <summary>
    /// GetSystemInfo fills this struct by reference, so its field order and sizes must match the
    /// native SYSTEM_INFO. The UIntPtr fields keep it pointer-sized in both 32-bit and 64-bit
    /// processes.
    /// </summary>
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
	
    [DllImport("kernel32", EntryPoint ="GetSystemInfo")]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
	
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();
	[DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();
	[DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();
}
