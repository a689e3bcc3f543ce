/*
 * Chooses one of three native libraries by processor architecture and forwards __emruntime_gxxx to
 * it. The static constructor calls the Windows GetSystemInfo API once and stores the architecture
 * code in flag. The public method then branches on that code: 0 goes to the x86 import, 6 to IA64
 * and 9 to x64, and any other code returns 0 without a native call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    static EmRuntime__()
    {
        flag = 0;
        try {
            SYSTEM_INFO lpsysinfo = new SYSTEM_INFO();
            GetSystemInfo(ref lpsysinfo);
            // dwOemId overlaps the processor-architecture field of the native structure. If the
            // call throws, flag stays 0, which sends calls to the x86 library.
            flag = lpsysinfo.dwOemId;
        } catch {
            flag = 0;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0) {
            return __emruntime_gxxx_X86();
        } else if (flag == 6) {
            return __emruntime_gxxx_IA64();
        } else if (flag == 9) {
            return __emruntime_gxxx_X64();
        } else {
            return 0;
        }
    }

    /// <summary>
    /// Sequential layout keeps the fields in the native SYSTEM_INFO order that GetSystemInfo fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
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
    }

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    /// <summary>
    /// Written only in the static constructor and read by every call.
    /// </summary>
    static uint flag;
}
