/*
 * Forwards one native call to one of three architecture-specific libraries that export the same
 * entry point. The static constructor stores the first field of the structure GetSystemInfo fills
 * in a shared flag once, and __emruntime_gxxx checks that flag on every call to pick which import
 * to invoke.
 */
using System;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    private static uint flag = 0;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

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

    /// <summary>
    /// Runs once before the class is first used; if the native call throws, flag stays 0, so calls
    /// go to the X86 library.
    /// </summary>
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO si = new SYSTEM_INFO();
            GetSystemInfo(ref si);
            flag = si.dwOemId;
        }
        catch { flag = 0; }
    }
	
#pragma warning disable 1591

        [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
        extern static private int __emruntime_gxxx_X86();

        [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
        extern static private int __emruntime_gxxx_X64();

        [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
        extern static private int __emruntime_gxxx_IA64();

#pragma warning restore 1591

	public static int __emruntime_gxxx()
	{
        // A flag of 0 picks X86, 6 picks IA64 and 9 picks X64; any other value returns 0 without
        // calling a native library.
        if(EmRuntime__.flag == 0)
        {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        else if(EmRuntime__.flag == 6)
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        else if(EmRuntime__.flag == 9)
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        return 0;
	}
}
