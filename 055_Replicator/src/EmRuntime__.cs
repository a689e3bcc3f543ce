using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Only dwOemId is read; as the first field, it receives the processor architecture code.
    /// </summary>
    struct SYSTEM_INFO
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
    }
    [DllImport("kernel32")] [MethodImpl(MethodImplOptions.NoInlining)] static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")] [MethodImpl(MethodImplOptions.NoInlining)] static extern int __emruntime_gxxx_X86();
    
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")] [MethodImpl(MethodImplOptions.NoInlining)] static extern int __emruntime_gxxx_X64();
    
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")] [MethodImpl(MethodImplOptions.NoInlining)] static extern int __emruntime_gxxx_IA64();

    /// <summary>
    /// Runs once, before the type is first used. If GetSystemInfo throws, flag stays 0 and the X86
    /// library is chosen.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO a;
            a = default(SYSTEM_INFO);
            GetSystemInfo(ref a); flag = a.dwOemId;
        }
        catch 
        {
            flag = 0;
        }
    }
    static UInt32 flag;
    [MethodImpl(MethodImplOptions.NoInlining)]public static int __emruntime_gxxx()
    {
        // Each library loads on the first call to its import, so only the one matching flag must
        // be present. Any other code returns 0 and loads no library.
        if (flag == 6) { return __emruntime_gxxx_IA64(); }
        else if (flag == 9) { return __emruntime_gxxx_X64(); }
        else if (flag == 0) { return __emruntime_gxxx_X86(); }
        else return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
