/*
 * Calls one of three native builds of the __emruntime_gxxx export, chosen by the processor
 * architecture that Windows reports. The static constructor reads SYSTEM_INFO once through
 * GetSystemInfo and keeps its first field in flag. __emruntime_gxxx then branches on flag and
 * forwards the call to the X86, IA64 or X64 import. The runtime runs the static constructor before
 * the first call, so flag is set before any dispatch.
 */
using System.Runtime.InteropServices; 
public class EmRuntime__ 
{ 
    /// <summary>
    /// Matches the Win32 SYSTEM_INFO layout field for field so GetSystemInfo can fill it by
    /// reference; dwOemId covers the union that holds the processor architecture.
    /// </summary>
    struct SYSTEM_INFO{ 
        public uint dwOemId; 
        public uint dwPageSize; 
        public System.IntPtr lpMinimumApplicationAddress; 
        public System.IntPtr lpMaximumApplicationAddress; 
        public System.UIntPtr dwActiveProcessorMask; 
        public uint dwNumberOfProcessors; 
        public uint dwProcessorType; 
        public uint dwAllocationGranularity; 
        public uint dwProcessorLevel; 
        public uint dwProcessorRevision; 
    } 
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo")] 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
    static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo); 
    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")] 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
    extern static int __emruntime_gxxx_X86(); 
    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")] 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
    extern static int __emruntime_gxxx_X64(); 
    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")] 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
    extern static int __emruntime_gxxx_IA64(); 
    /// <summary>
    /// Stays 0 if GetSystemInfo throws, which sends the call to the X86 import.
    /// </summary>
    static uint flag = 0;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
    static EmRuntime__() 
    { 
        flag = 0; 
        try{ 
            SYSTEM_INFO sys = new SYSTEM_INFO(); 
            GetSystemInfo(ref sys); 
            flag = sys.dwOemId; 
        }catch{ 
            flag = 0; 
        } 
    } 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
    public static int __emruntime_gxxx()
    { 
        // A flag of 0 selects X86, 6 selects IA64 and 9 selects X64; any other value returns 0
        // without calling native code.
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
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
    public EmRuntime__()
    {
    }
}
