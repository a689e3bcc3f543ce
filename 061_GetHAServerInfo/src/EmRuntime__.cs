/*
 * Picks one of three native libraries by the processor architecture reported at type
 * initialisation and forwards a single parameterless call to it. The static constructor calls
 * GetSystemInfo once and keeps dwOemId in flag. __emruntime_gxxx then branches on flag: 0 calls
 * the X86 export, 6 the IA64 export and 9 the X64 export, and any other value returns 0 directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    // Fields
    private static uint flag;

    // Methods
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("kernel32", CharSet = CharSet.Unicode)]
    private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx", PreserveSig = true)]
    private static extern int __emruntime_gxxx_X86();
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx", PreserveSig = true)]
    private static extern int __emruntime_gxxx_X64();
    [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx", PreserveSig = true)]
    private static extern int __emruntime_gxxx_IA64();
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        // If GetSystemInfo throws, flag stays 0, so dispatch then falls through to the X86
        // library.
        try
        {
            EmRuntime__.SYSTEM_INFO cpuinfo = new EmRuntime__.SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch
        {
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
        // Any flag value other than 0, 6 or 9 gets 0 without calling a native export.
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    // Nested Types
    private struct SYSTEM_INFO
    {
        // Fields
        public uint dwOemId;
        /// <summary>
        /// Fields must keep the Win32 SYSTEM_INFO order because GetSystemInfo fills the struct in
        /// place, and reordering them would misplace every value.
        /// </summary>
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
}
