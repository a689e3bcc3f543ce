/*
 * Picks and calls the native __emruntime_gxxx entry point that matches the processor architecture.
 * The static constructor runs once, before the first call, and stores the architecture code in
 * flag. __emruntime_gxxx then calls the x86, IA64 or x64 DLL export based on that value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__
{
    private static uint flag;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    static EmRuntime__()
    {
        // The field is reset before the native call, so it holds 0 whether GetSystemInfo succeeds
        // or throws.
        EmRuntime__.flag = 0u;
        try
        {
            EmRuntime__.SYSTEM_INFO s = default(EmRuntime__.SYSTEM_INFO);
            EmRuntime__.GetSystemInfo(ref s);
            EmRuntime__.flag = s.dwOemId;
        }
        catch
        {
            // Any failure leaves flag at 0, which makes __emruntime_gxxx call the x86 DLL.
            EmRuntime__.flag = 0u;
        }
    }
    /// <summary>
    /// Codes 0, 6 and 9 are read from dwOemId, whose low word is the Win32 processor architecture.
    /// For any other value it returns 0 and loads no native DLL.
    /// </summary>
    public static int __emruntime_gxxx()
    {
        if (EmRuntime__.flag == 0u)
            return EmRuntime__.__emruntime_gxxx_X86();
        if (EmRuntime__.flag == 6u)
            return EmRuntime__.__emruntime_gxxx_IA64();
        if (EmRuntime__.flag == 9u)
            return EmRuntime__.__emruntime_gxxx_X64();
        return 0;
    }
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
}
