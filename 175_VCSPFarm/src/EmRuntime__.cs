/*
 * At type load, the static constructor asks Windows through kernel32's GetSystemInfo for the
 * machine's processor information and keeps the first field of the result in flag. Each call to
 * __emruntime_gxxx then uses that value to pick one of three native DLLs and calls the export with
 * the same name in it. Any other value returns 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable CA1401
#pragma warning disable 169 // Don't display compile warnings.

public class EmRuntime__
{
    /// <summary>
    /// Written only by the static constructor, so it is set before __emruntime_gxxx can read it; 0
    /// also means the system query threw.
    /// </summary>
    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        // If kernel32 cannot be reached or the call throws, flag stays 0, which sends later calls
        // to the X86 library.
        try
        {
            SYSTEM_INFO si = new SYSTEM_INFO();
            GetSystemInfo(ref si);   //获取当前计算机的信息
            flag = si.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }

    /// <summary>
    /// Filled in place by the native call, so field order and sizes must match the Windows layout;
    /// the IntPtr and UIntPtr fields make its size depend on process bitness.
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();       //0为X86
        }
        else if (flag == 6)
        {
            return __emruntime_gxxx_IA64();      //6为Intenl 64
        }
        else if (flag == 9)
        {
            return __emruntime_gxxx_X64();       //9为AMD64及Intel 64
        }
        else
        {
            // Unknown values return 0 without touching any native library.
            return 0;
        }
    }
    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private extern static void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// All three imports bind the same export name and differ only in the DLL file, each loaded on
    /// the first call to its wrapper.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private extern static int __emruntime_gxxx_IA64();
}
