/*
 * Calls one of three native builds of the same exported function, chosen by the processor
 * architecture that the operating system reports. The static constructor reads that architecture
 * once into flag. On each call, __emruntime_gxxx branches on flag and forwards to the matching
 * library.
 */
using System;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    static uint flag = 0;
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO sysInfo = new SYSTEM_INFO();
            GetSystemInfo(ref sysInfo);
            // dwOemId overlays the native union of the architecture word and a reserved word, so
            // flag holds the architecture code, for example 9 on x64.
            flag = sysInfo.dwOemId;
        }
        catch
        {
            // If the call throws, flag falls back to 0, which routes calls to the x86 build.
            flag = 0;
        }
    }

    /// <summary>
    /// Field order and sizes must match the native layout, because GetSystemInfo fills this struct
    /// by reference.
    /// </summary>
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
        public ushort dwProcessorLevel;
        public ushort dwProcessorRevision;
    }
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    static extern int __emruntime_gxxx_IA64();

    public static int __emruntime_gxxx()
    {
        // Windows processor-architecture codes are 0 for x86, 6 for IA64 and 9 for x64; any other
        // value returns 0 without a native call.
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
        return 0;
    }
}
