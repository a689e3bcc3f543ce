/*
 * Forwards __emruntime_gxxx to one of three native libraries, chosen from processor information.
 * The static constructor runs GetSystemInfo once and keeps dwOemId in flag. Each call then
 * branches on that value, and only the chosen library must load, since DllImport binds on first
 * call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Field order and widths must match the native structure, because GetSystemInfo writes into it
    /// by reference.
    /// </summary>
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

    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private extern static void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

    /// <summary>
    /// Written only by the static constructor and read on every call.
    /// </summary>
    private static uint flag;

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        try
        {
            EmRuntime__.SYSTEM_INFO cpuinfo;
            cpuinfo = default(EmRuntime__.SYSTEM_INFO);
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            // If the query throws, flag stays 0, so calls fall back to the X86 library.
            flag = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        if (flag == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        if (flag == 9)
        {
            return __emruntime_gxxx_X64();
        }
        // Any other value, for example 5, returns 0 without calling native code.
        return 0;
    }

}
