/*
 * Picks a processor-specific native library once, when the type is first used, and forwards
 * __emruntime_gxxx to it. The static constructor asks kernel32 GetSystemInfo for the processor
 * architecture and caches it in flag. The public __emruntime_gxxx then compares that cached value
 * with the Windows architecture codes and calls the matching import.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    // Declarations

    static uint flag;

    // Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        // If GetSystemInfo throws, flag stays 0, so later calls go to the x86 library.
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
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    extern static int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows codes for x86, Itanium and x64. Any other value returns 0
        // without calling any native library.
        if (flag == 0)
            return __emruntime_gxxx_X86();
        else if (flag == 6)
            return __emruntime_gxxx_IA64();
        else if (flag == 9)
            return __emruntime_gxxx_X64();
        return 0;
    }

    // Nested Types

    struct SYSTEM_INFO
    {
        /// <summary>
        /// The field order must match the native SYSTEM_INFO layout, because the struct is passed
        /// by ref with default sequential layout. The architecture code sits in the low word of
        /// dwOemId.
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
}
