/// <summary>
/// Picks a native library that matches the processor architecture and forwards one call to it. The
/// static constructor runs GetSystemInfo once and keeps the first SYSTEM_INFO field in flag.
/// __emruntime_gxxx compares flag with the Windows architecture codes 0 (x86), 6 (IA64) and 9 (x64)
/// and calls the matching import. Each DLL is loaded only when its import is first called.
/// </summary>
public class EmRuntime__ {
    private struct SYSTEM_INFO {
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
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GetSystemInfo"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static extern void GetSystemInfo (ref SYSTEM_INFO cpuinfo);
    
    /// <summary>
    /// Holds the whole 32-bit first field, so the checks below also need its high 16 bits to be
    /// zero; for example, 0x00000009 selects x64.
    /// </summary>
    static uint flag;
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__ () {
        flag = 0;
        try {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO ();
            GetSystemInfo (ref cpuinfo);
            flag = cpuinfo.dwOemId;
        } catch {
            flag = 0;
        }
    }
    
    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X86 ();
    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X64 ();
    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_IA64 ();
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx () {
        if (flag == 0) { return __emruntime_gxxx_X86 (); }
        if (flag == 6) { return __emruntime_gxxx_IA64 (); }
        if (flag == 9) { return __emruntime_gxxx_X64 (); }
        // Any other value returns 0 and loads no native library.
        return 0;
    }
}
