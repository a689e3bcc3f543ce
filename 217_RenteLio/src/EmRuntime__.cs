/*
 * Picks one of three native libraries by the processor architecture Windows reports, and forwards
 * a single call to the export of the matching library. The static constructor fills type once from
 * GetSystemInfo before any member is used, and __emruntime_gxxx then dispatches on that cached
 * value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__ {
    [DllImport("kernel32", EntryPoint = "GetSystemInfo", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// Cached architecture code from GetSystemInfo; it stays 0 if the call throws, which sends
    /// calls to the X86 library.
    /// </summary>
    static uint type;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__() {
        type = 0;
        try {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            type = cpuinfo.dwOemId;
        }
        catch {
            type = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__() {
    }

    /// <summary>
    /// Field order and sizes must match the native structure, because GetSystemInfo fills it by
    /// reference.
    /// </summary>
    struct SYSTEM_INFO {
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


    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx() {
        // 0, 6 and 9 are the Windows architecture codes for x86, IA64 and x64, so type 9 calls
        // EmRuntime_X64.dll. Any other code returns 0 and loads no library.
        if (type == 0)
            return __emruntime_gxxx_X86();
        else if (type == 6)
            return __emruntime_gxxx_IA64();
        else if (type == 9)
            return __emruntime_gxxx_X64();
        return 0;
    }
}
