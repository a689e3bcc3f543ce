/*
 * Picks one of three native libraries by processor architecture and forwards a parameterless call
 * to their shared export. The static constructor reads the architecture once through the Windows
 * GetSystemInfo call and caches it. __emruntime_gxxx then branches on that cached code, so the
 * constructor's result decides every later call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.AccessControl;

public class EmRuntime__
{
    private static uint mEmRT_SYS_Code;

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetSystemInfo")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_IA64();

    /// <summary>
    /// Mirrors the Win32 SYSTEM_INFO layout field by field. In the Win32 union, the first field
    /// shares its storage with the processor-architecture word, so dwOemId carries the architecture
    /// code.
    /// </summary>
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

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        mEmRT_SYS_Code = 0;
        try
        {
            SYSTEM_INFO lpSystemInfo;
            lpSystemInfo = new SYSTEM_INFO();

            GetSystemInfo(ref lpSystemInfo);
            mEmRT_SYS_Code = lpSystemInfo.dwOemId;
        }
        catch
        {
            // If the native call throws, the code stays 0, which later routes calls to the X86
            // library.
            mEmRT_SYS_Code = 0;
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Codes 0, 6 and 9 are the Windows processor-architecture values for x86, IA64 and x64,
        // matching the export each branch calls.
        if (mEmRT_SYS_Code == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else if (mEmRT_SYS_Code == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        else if (mEmRT_SYS_Code == 9)
        {
            return __emruntime_gxxx_X64();
        }
        // Any other architecture code returns 0 without calling any native export.
        return 0;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
