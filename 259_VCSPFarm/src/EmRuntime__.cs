/*
 * Routes one native call to one of three architecture-specific libraries that export the same
 * entry point. The static constructor queries the OS once through GetSystemInfo and caches dwOemId
 * in flag. __emruntime_gxxx then uses that cached value to choose the X86, IA64 or X64 import.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


public class EmRuntime__
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        // Starting at 0 means a failed query falls back to the X86 library.
        EmRuntime__.flag = 0;
        try
        {
            EmRuntime__.SYSTEM_INFO systeminfo = new EmRuntime__.SYSTEM_INFO();
            EmRuntime__.GetSystemInfo(ref systeminfo);
            EmRuntime__.flag = (uint)systeminfo.dwOemId;
        }
        catch
        {
            EmRuntime__.flag = 0;
        }
    }

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
        
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Only the values 0, 6 and 9 reach native code, and each DLL is loaded when its import is
        // first called, so the unused libraries need not be present.
        if (EmRuntime__.flag == 0)
        {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        if (EmRuntime__.flag == 6)
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        if (EmRuntime__.flag == 9)
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        // Any other value returns 0 without calling native code.
        return 0;
    }

    /// <summary>
    /// Field order mirrors the native layout so GetSystemInfo can fill it by reference; only
    /// dwOemId is read.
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
    }

    private static uint flag;
}
