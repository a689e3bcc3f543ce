/*
 * Chooses at run time which of three native libraries serves the __emruntime_gxxx entry point,
 * based on the processor architecture Windows reports. The static constructor calls GetSystemInfo
 * once and caches the result in flag. The public method then forwards to the X86, IA64 or X64
 * import. A DllImport target is bound only on its first call, so only the chosen library has to be
 * present.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        public UInt32 dwOemId;
        public UInt32 dwPageSize;
        public UIntPtr lpMinimumApplicationAddress;
        public UIntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public UInt32 dwNumberOfProcessors;
        public UInt32 dwProcessorType;
        public UInt32 dwAllocationGranularity;
        public UInt32 dwProcessorLevel;
        public UInt32 dwProcessorRevision;
    };

    /// <summary>
    /// Holds the architecture code read in the static constructor, which runs before any static
    /// member is used.
    /// </summary>
    static UInt32 flag = 0;

    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_IA64();
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            // dwOemId shares its storage with the architecture field of SYSTEM_INFO, so flag
            // receives the architecture code.
            flag = cpuinfo.dwOemId;
        }
        catch (Exception e) { // 32-bit
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0 (x86, and also the value left when GetSystemInfo threw) calls the X86 library, 6 the
        // IA64 one and 9 the X64 one; any other code returns 0 without calling native code.
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9)
        {
            return __emruntime_gxxx_X64();
        }
        else return 0;
    }
}
