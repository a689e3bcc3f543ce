/// <summary>
/// Picks a native library by the processor architecture Windows reports and forwards calls to the
/// matching __emruntime_gxxx export. The static constructor runs once, before the class is first
/// used, and stores the architecture code from GetSystemInfo in flag. __emruntime_gxxx then
/// branches on that code to call the X86, IA64 or X64 import. Each DllImport binds only when it is
/// first called, so only the library for the detected architecture has to be loadable.
/// </summary>
public class EmRuntime__ {
    /// <summary>
    /// Architecture code stored once by the static constructor; 0 also stands for a query that
    /// threw.
    /// </summary>
    private static uint flag;

    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    
    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    
    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    
    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        EmRuntime__.flag = 0;
        try
        {
            SYSTEM_INFO structure = new SYSTEM_INFO();
            GetSystemInfo(ref structure);
            EmRuntime__.flag = structure.dwOemId;
        }
        catch
        {
            // A failed query leaves flag at 0, which routes every call to the X86 library.
            EmRuntime__.flag = 0;
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (EmRuntime__.flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else
        {
            // Code 6 goes to the IA64 library and 9 to the X64 one; for example, flag 9 returns
            // whatever __emruntime_gxxx_X64 returns.
            if (EmRuntime__.flag == 6)
            {
                return __emruntime_gxxx_IA64();
            }
            if (EmRuntime__.flag == 9)
            {
                return __emruntime_gxxx_X64();
            }
            // Any other code returns 0 and calls no native library.
            return 0;
        }
    }

    /// <summary>
    /// GetSystemInfo fills this struct in field order, and the class reads only dwOemId.
    /// </summary>
    private struct SYSTEM_INFO
    {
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
}
