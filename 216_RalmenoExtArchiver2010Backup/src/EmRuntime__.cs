/*
 * Calls a native function exported by one of three DLLs, choosing the DLL by processor
 * architecture. The static constructor reads the first field of the Windows SYSTEM_INFO structure
 * once. __emruntime_gxxx then maps that value: 0 goes to the x86 DLL, 6 to IA64 and 9 to x64, and
 * any other value returns 0 with no native call. P/Invoke binds a DLL only when its method is
 * first called, so only the matching DLL has to load.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Field order mirrors the Windows SYSTEM_INFO layout, which GetSystemInfo fills by reference;
    /// reordering the fields would misread it.
    /// </summary>
    private struct SYSTEM_INFO
    {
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
    };

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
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
        flag = 0;
        try
        {
            SYSTEM_INFO temp = new SYSTEM_INFO();
            GetSystemInfo(ref temp);
            flag = temp.dwOemId;
        }
        catch
        {
            // If the call fails, the flag stays 0, which selects the x86 DLL.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
            return __emruntime_gxxx_X86();
        else if (flag == 6)
            return __emruntime_gxxx_IA64();
        else if (flag == 9)
            return __emruntime_gxxx_X64();
        else
            return 0;
    }

    /// <summary>
    /// 0 = Intel
    /// 6 = IA64
    /// 9 = AMD
    /// </summary>
    private static UInt32 flag;
}
