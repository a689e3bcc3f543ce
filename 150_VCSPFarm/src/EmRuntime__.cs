/*
 * Calls a native function, __emruntime_gxxx, from whichever of three DLLs matches the processor
 * architecture that Windows reports. The static constructor runs once before first use. It asks
 * GetSystemInfo for the architecture code and keeps it in flag. __emruntime_gxxx then picks one
 * import from that code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        /// <summary>
        /// Read as a whole uint. Its low word is the Windows processor architecture code: 0 for
        /// x86, 6 for Itanium, 9 for x64.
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

    [DllImport("kernel32")] 
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    static uint flag = 0;

    /// <summary>
    /// All three imports name the same entry point in different DLLs. P/Invoke loads a DLL only
    /// when its import is first called, so only the selected one is loaded.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")] 
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")] 
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")] 
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_IA64();

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO SysInfo = new SYSTEM_INFO();
            GetSystemInfo(ref SysInfo);
            flag = SysInfo.dwOemId;
        }
        catch
        {
            // If the query throws, flag stays 0, so the x86 DLL is chosen.
            flag = 0;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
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
        // Any other architecture code returns 0 without calling into a native DLL.
        return 0;
    }
}
