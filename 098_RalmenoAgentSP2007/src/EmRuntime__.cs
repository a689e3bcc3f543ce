/*
 * Picks the native library that matches the processor architecture and forwards __emruntime_gxxx
 * to it. The static constructor asks Windows for SYSTEM_INFO once and keeps the code in flag; each
 * call then dispatches on it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    static uint flag;
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {           
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            // dwOemId shares storage with the Win32 processor-architecture word, whose codes 0, 6
            // and 9 mean x86, IA-64 and x64; a 32-bit process on 64-bit Windows sees x86.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // Any failure leaves flag at 0, which selects the x86 library.
            flag = 0;
        }
    }

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static Int32 __emruntime_gxxx()
    {
        // Example: flag 9 calls EmRuntime_X64.dll; any code other than 0, 6 or 9 returns 0 without
        // loading a library.
        if(flag==0)
        {
            return __emruntime_gxxx_X86();
        }
        else if(flag==6)
        {
            return __emruntime_gxxx_IA64();
        }
        else if(flag==9)
        {
            return __emruntime_gxxx_X64();
        }
        else
            return 0;
    }

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern Int32 __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern Int32 __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern Int32 __emruntime_gxxx_IA64();

    /// <summary>
    /// Field order and sizes must match the Win32 structure for ref marshaling; UIntPtr keeps
    /// pointer-sized fields correct in 32-bit and 64-bit processes.
    /// </summary>
    struct SYSTEM_INFO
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
