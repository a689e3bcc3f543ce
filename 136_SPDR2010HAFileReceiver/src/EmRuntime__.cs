/*
 * Picks a native library that matches the processor architecture and forwards one call to it. The
 * static constructor reads the architecture code once through GetSystemInfo and stores it in a
 * shared static field. __emruntime_gxxx then branches on that field to call the same export from
 * the x86, x64 or IA64 DLL. P/Invoke binds each import at its first call, so only the chosen DLL
 * is loaded.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Xml.Schema;



public class EmRuntime__
{
    /// <summary>
    /// Holds dwOemId as read by the static constructor, or 0 when the query throws.
    /// </summary>
    private static UInt32 flag;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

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
            flag = info.dwOemId;
        }
        catch
        {
            // If GetSystemInfo fails, 0 sends later calls down the x86 path.
            flag = 0;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)    // PROCESSOR_ARCHITECTURE_INTEL
        {
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6)    // PROCESSOR_ARCHITECTURE_IA64
        {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9)    // PROCESSOR_ARCHITECTURE_AMD64
        {
            return __emruntime_gxxx_X64();
        }
        else
        {
            // Any other architecture code returns 0 and loads no native library.
            return 0;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    private struct SYSTEM_INFO
    {
        /// <summary>
        /// Field order must match the native SYSTEM_INFO, because GetSystemInfo fills it by
        /// reference. The IntPtr and UIntPtr fields change size with process bitness.
        /// </summary>
        public UInt32 dwOemId;
        public UInt32 dwPageSize;
        public IntPtr lpMinimumApplicationAddress;
        public IntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public UInt32 dwNumberOfProcessors;
        public UInt32 dwProcessorType;
        public UInt32 dwAllocationGranularity;
        public UInt32 dwProcessorLevel;
        public UInt32 dwProcessorRevision;
    }

}
