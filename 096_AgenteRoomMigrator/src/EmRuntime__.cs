/*
 * Chooses, once per process, which of three native libraries serves the __emruntime_gxxx entry
 * point, based on the processor architecture that GetSystemInfo reports. The static constructor
 * runs before the public method is first used, so flag is already set when the method dispatches
 * on it. Each native import is bound only at its first call, so only the library for the chosen
 * architecture has to be present.
 */
using System;
using System.Runtime.InteropServices;           // For Class Import

public class EmRuntime__
{
    /// <summary>
    /// Sequential layout keeps the fields in declared order, so the native call fills them at the
    /// offsets it expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// The whole first 32 bits are read as one value and used as the architecture code.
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

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    
    /// <summary>
    /// Starts at 0, so the x86 library is used unless the static constructor stores another value.
    /// </summary>
    static uint flag = 0;                       // 0 ==> X86, 6 ==> IA64
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        // Indicates if 64-bit ...
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();        // Get System Architecture
            GetSystemInfo( ref cpuinfo );                   // return ZERO (on error)
            flag = cpuinfo.dwOemId;                         // 0 ==> X86, 6 ==> IA64
        }
        catch(Exception)
        {
            // Any failure of the native call, such as lacking permission for unmanaged code, falls
            // back to the x86 library.
            flag = (uint)0;                                 // NOTE: May run in Limited/Partial Trust 
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)                      // X86 ?
            return __emruntime_gxxx_X86();  // X86 ...
        else if (flag == 6)                 // IA64 ?
            return __emruntime_gxxx_IA64(); // IA64 ...
        else if (flag == 9)                 // X64 ?
            return __emruntime_gxxx_X64();  // X64 ...

        // Any other architecture code returns 0 and loads no native library.
        return 0;
    }
}
