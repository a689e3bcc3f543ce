/*
 * Picks one of three native libraries by processor architecture and forwards __emruntime_gxxx to
 * the export of the same name in that library. The static constructor reads the architecture code
 * once, from kernel32 GetSystemInfo, into flag. The public method branches on that value on each
 * call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    private struct SYSTEM_INFO
    {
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

    /// <summary>
    /// Holds dwOemId from GetSystemInfo, or 0 if the call threw.
    /// </summary>
    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0u;
        try
        {
            SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
            GetSystemInfo(ref cpuinfo);
            // dwOemId shares its storage with the processor-architecture word. When the reserved
            // high word is zero, this gives 0 on x86, 6 on IA64 and 9 on x64.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            flag = 0u;
        }
    }

    [DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0u)
        {
            // The DLL is loaded on the first call; if the file cannot be found,
            // DllNotFoundException is raised here.
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6u)
        {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9u)
        {
            return __emruntime_gxxx_X64();
        }
        // Any other value returns 0 without loading a library.
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
