/*
 * Picks one of three native libraries by the processor architecture Windows reports, and forwards
 * one parameterless integer call to it. The static constructor reads the architecture once into
 * the shared flag; __emruntime_gxxx branches on that flag on every call.
 */
using System.Runtime.InteropServices;


public class EmRuntime__
{
    [DllImport("kernel32", EntryPoint="GetSystemInfo")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// P/Invoke binds a DLL only on its first call, so only the library for the detected
    /// architecture has to be loadable.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    private struct SYSTEM_INFO
    {
		public uint dwOemId;
		public uint dwPageSize;
		/// <summary>
		/// Pointer-sized fields keep the layout matching the native struct in both 32-bit and
		/// 64-bit processes.
		/// </summary>
		public System.IntPtr lpMinimumApplicationAddress;
		public System.IntPtr lpMaximumApplicationAddress;
		public System.UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public uint dwProcessorLevel;
		public uint dwProcessorRevision;
    }

    private static uint flag;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static EmRuntime__()
    {
        flag = 0;
        try
        {
			SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
			GetSystemInfo(ref cpuinfo);
			// The first native field overlays the architecture code in its low word, so flag is 0,
			// 6 or 9 for the architectures below when the high word is zero.
			flag = cpuinfo.dwOemId;
        }
        catch
        {
            // A failed call leaves flag at 0, which sends later calls to the X86 library.
            flag = 0;
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if ( flag == 0) {
            // PROCESSOR_ARCHITECTURE_INTEL
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6) {
            // PROCESSOR_ARCHITECTURE_IA64
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9) {
            // PROCESSOR_ARCHITECTURE_AMD64
            return __emruntime_gxxx_X64();
        }
        // Any other architecture code returns 0 without calling native code.
        return 0;
    }
}
