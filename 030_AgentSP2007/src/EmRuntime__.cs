/*
 * Calls the native export __emruntime_gxxx from one of three processor-specific DLLs. The static
 * constructor calls GetSystemInfo once and caches the struct's first field in flag. If that call
 * throws, flag becomes 0. Each later call to __emruntime_gxxx only branches on the cached value,
 * so the choice of DLL never changes within the process.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    [DllImport("kernel32", EntryPoint="GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
        
    [DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    
    // Methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            // The struct starts zeroed, so flag stays 0 if GetSystemInfo writes nothing to the
            // first field.
            SYSTEM_INFO f = default(SYSTEM_INFO);
            GetSystemInfo(ref f);
            flag = f.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // A flag of 0, which is also the fallback when GetSystemInfo threw, selects the X86 DLL. A
        // flag of 6 selects IA64 and 9 selects X64. Any other value returns 0 without calling any
        // native library.
        if (flag == 0)
        {
          return __emruntime_gxxx_X86();
        }
        if (flag == 0x6)
        {
          return __emruntime_gxxx_IA64();
        }
        if (flag == 0x9)
        {
          return __emruntime_gxxx_X64();
        }
        return 0;
    }

    // Nested Types
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// GetSystemInfo fills this struct in place by ref, so the field order and sizes must
        /// follow the native layout.
        /// </summary>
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
    
    // Fields
    private static uint flag;
}
