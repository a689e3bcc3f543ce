/*
 * Calls an exported native function from one of three DLLs, chosen by processor architecture. The
 * static constructor reads the first field that GetSystemInfo returns into flag before any call
 * can be made. __emruntime_gxxx then dispatches on that value. If the lookup throws, flag falls
 * back to 0, which selects the X86 library.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    /// <summary>
    /// Its sequential layout lets GetSystemInfo fill it by reference, so the field order must stay
    /// as it is.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
		/// <summary>
		/// This whole uint is compared with 0, 6 and 9 in __emruntime_gxxx.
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

    [DllImport("kernel32", CharSet=CharSet.Auto)]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);


    /// <summary>
    /// All three imports share one entry point and differ only in DLL, which is loaded when its
    /// method is first called.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx", CharSet=CharSet.Auto)]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx", CharSet=CharSet.Auto)]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx", CharSet=CharSet.Auto)]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();


    static private uint flag = (uint)0x0;

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO sys_info = new SYSTEM_INFO();
            GetSystemInfo(ref sys_info);

            flag = sys_info.dwOemId;
        }
        catch
        {
            flag = (uint)0x0;
        }
    }

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
    {
        if (flag == (uint)0x0)
            return __emruntime_gxxx_X86();
        else if (flag == (uint)0x6)
            return __emruntime_gxxx_IA64();
        else if (flag == (uint)0x9)
            return __emruntime_gxxx_X64();

        // Any other flag value returns 0 without calling native code.
        return 0x0;
    }
}
