/*
 * Picks a native library that matches the processor architecture and calls its `__emruntime_gxxx`
 * export. The static constructor runs once, before first use. It asks Windows for system
 * information and keeps the first field in `flag`. `__emruntime_gxxx` then maps that value to one
 * of three imports. Each import has the same entry point but lives in a different library.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__
{
    /// <summary>
    /// Read once at type initialisation. It is 0 both on x86 and when the query throws, so both
    /// cases send calls to the x86 library.
    /// </summary>
    private static uint flag;

    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public IntPtr lpMinimumApplicationAddress;
        public IntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// All three imports bind the same entry point in different libraries. P/Invoke loads a library
    /// only when its import is first called, so only the library chosen at run time has to be
    /// present.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();


    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();


    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            SYSTEM_INFO info = new SYSTEM_INFO();
            GetSystemInfo(ref info);
            // These values follow the Windows processor-architecture codes: 0 is x86, 6 is Itanium
            // and 9 is x64.
            flag = info.dwOemId;
        }
        catch
        {
            flag = 0;

        }
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Any value other than 0, 6 or 9 returns 0 without calling native code.
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else
        {
            if (flag == 6)
            {
                return __emruntime_gxxx_IA64();
            }
            else
            {
                if (flag == 9)
                {
                    return __emruntime_gxxx_X64();
                }
                else
                    return 0;

            }

        }
    }
}
