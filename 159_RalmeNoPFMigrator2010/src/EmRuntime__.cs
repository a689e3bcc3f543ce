/*
 * Chooses one of three native libraries by processor architecture and passes a single call on to
 * it. The static constructor asks Windows for the system information once and caches the
 * architecture code in flag, and every call to __emruntime_gxxx branches on that cached value. A
 * P/Invoke library loads only when one of its imports is first called, so only the library for the
 * matching architecture has to be present.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    private static uint flag= 0;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    //X86 CPU
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    //X64 CPU
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    //IA64 CPU
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    //构造方法
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO sysInfo;
            sysInfo = new SYSTEM_INFO();
            GetSystemInfo(ref sysInfo);
            flag = sysInfo.dwOemId;
        }
        catch
        {
            // Any failure here leaves flag at 0, which the dispatcher handles as the x86 case.
            flag = 0;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Codes 0, 6 and 9 select the x86, IA64 and x64 libraries, as the comments on the imports
        // mark them.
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
        else
            return 0;
    }
    //定义System_Info结构类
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
}
