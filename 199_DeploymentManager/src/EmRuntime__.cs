/*
 * Picks a native helper library that matches the machine's processor architecture and forwards one
 * call to it. The static constructor runs once and asks Windows for system information. It keeps
 * the first field of that information in flag. __emruntime_gxxx compares flag with three
 * architecture codes and calls the same-named export from the matching DLL, or returns 0 for any
 * other value. A P/Invoke DLL is loaded only when its wrapper is first called, so only the DLL for
 * the detected architecture is needed.
 */
using System.Runtime.InteropServices;
public class EmRuntime__
{
    /// <summary>
    /// Numeric codes compared with flag; only INTEL, IA64 and AMD64 lead to a native call.
    /// </summary>
    private enum PROCESSOR_ARCHITECTURE : ushort
    {
	    PROCESSOR_ARCHITECTURE_INTEL = 0,
		PROCESSOR_ARCHITECTURE_MIPS = 1,
		PROCESSOR_ARCHITECTURE_ALPHA = 2,
		PROCESSOR_ARCHITECTURE_PPC = 3,
		PROCESSOR_ARCHITECTURE_SHX = 4,
		PROCESSOR_ARCHITECTURE_ARM = 5,
		PROCESSOR_ARCHITECTURE_IA64 = 6,
		PROCESSOR_ARCHITECTURE_ALPHA64 = 7,
		PROCESSOR_ARCHITECTURE_MSIL = 8,
		PROCESSOR_ARCHITECTURE_AMD64 = 9,
		PROCESSOR_ARCHITECTURE_SPARC = 10,
		PROCESSOR_ARCHITECTURE_UNKNOWN = 0xFFFF,
	}

	
	/// <summary>
	/// Sequential layout makes the fields line up with what GetSystemInfo writes; dwOemId reads the
	/// architecture word and the word after it as one 32-bit value.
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
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
	
    /// <summary>
    /// Set by the static constructor; it is 0 if the query threw, and 0 also equals the INTEL code.
    /// </summary>
    static private uint flag;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
		flag = 0;
		try
		{
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
			GetSystemInfo(ref cpuinfo);
			flag = cpuinfo.dwOemId;
		}
		catch
		{
			flag = 0;
		}
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
		// Example: on an x64 system flag is 9, so the INTEL and IA64 tests fail and the X64 DLL is
		// called.
		if(flag == (uint)PROCESSOR_ARCHITECTURE.PROCESSOR_ARCHITECTURE_INTEL)
		{
            return __emruntime_gxxx_X86();
		}
		else if(flag == (uint)PROCESSOR_ARCHITECTURE.PROCESSOR_ARCHITECTURE_IA64)
		{
            return __emruntime_gxxx_IA64();
		}
		else if(flag == (uint)PROCESSOR_ARCHITECTURE.PROCESSOR_ARCHITECTURE_AMD64)
		{
            return __emruntime_gxxx_X64();
        }
		else
		{
		    return 0;
		}	
    }
}
