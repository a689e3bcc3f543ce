/*
 * Calls a native entry point named __emruntime_gxxx from the DLL built for the running processor
 * architecture and returns its int result. The static constructor reads the architecture once into
 * flag through kernel32 GetSystemInfo. __emruntime_gxxx then picks the x86, IA64 or x64 import, or
 * returns 0 without any native call for other values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime;

public class EmRuntime__ {
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO {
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
        };
    private static uint flag;
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    extern private static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
    extern private static int __emruntime_gxxx_X86();
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
    extern private static int __emruntime_gxxx_X64();
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
    extern private static int __emruntime_gxxx_IA64();

        [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__() {
        flag = 0;
        try {
            SYSTEM_INFO systemInfo = new SYSTEM_INFO();
            GetSystemInfo(ref systemInfo);
            // dwOemId overlays wProcessorArchitecture in its low word and wReserved in its high
            // word. The Windows values 0, 6 and 9 mean x86, IA64 and AMD64.
            flag =systemInfo.dwOemId;
        } catch {
            // A failed lookup leaves 0, so the x86 DLL is chosen.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx() {
        if (flag == 0) {
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6) {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9) {
            return __emruntime_gxxx_X64();
        }
        else return 0;
    }
}
