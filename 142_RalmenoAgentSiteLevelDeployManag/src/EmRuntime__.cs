/*
 * Routes one native call to the build of a helper library that matches the processor. The static
 * constructor reads the architecture once through GetSystemInfo and caches it in flag.
 * __emruntime_gxxx then picks one of three P/Invoke bindings that share an entry point name but
 * come from different DLLs, so only the chosen DLL is loaded, on its first call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
 
public class EmRuntime__ {
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO {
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

    [MethodImpl(MethodImplOptions.NoInlining),DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    [MethodImpl(MethodImplOptions.NoInlining),DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();
    [MethodImpl(MethodImplOptions.NoInlining),DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();
    [MethodImpl(MethodImplOptions.NoInlining),DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();
    /// <summary>
    /// Set by the static constructor from dwOemId. It is also 0 when that call throws, so any
    /// failure routes to the x86 library.
    /// </summary>
    private static uint flag;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__() {
        EmRuntime__.flag = 0u;
        // An exception escaping a static constructor would make every later use of the type throw,
        // so it is caught here and flag is reset.
        try {
            EmRuntime__.SYSTEM_INFO cpuinfo = default(EmRuntime__.SYSTEM_INFO);
            EmRuntime__.GetSystemInfo(ref cpuinfo);
            EmRuntime__.flag = cpuinfo.dwOemId;
        } catch {
            EmRuntime__.flag = 0u;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx() {
        // 0, 6 and 9 are the Windows processor-architecture codes for x86, IA64 and x64. For
        // example, flag 9 calls into EmRuntime_X64.dll, and any other value returns 0 without
        // native code.
        if (EmRuntime__.flag == 0u) {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        if (EmRuntime__.flag == 6u) {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        if (EmRuntime__.flag == 9u) {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        return 0;
    }
}
