/*
 * Reads the processor architecture once, when the class is first used, through the Windows
 * GetSystemInfo call. The public method then uses that value to choose which architecture-specific
 * native library to call for the same export. Each library is only loaded on its first call, so
 * only the DLL that matches the machine has to be present.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    [StructLayout(LayoutKind.Sequential)]
    struct SYSTEM_INFO
    {
        /// <summary>
        /// The first field overlays the 16-bit processor architecture code, so the uint equals that
        /// code only while the reserved upper half is zero.
        /// </summary>
        public uint dwOemId;
        public uint dwPageSize;
        public IntPtr lpMinimumApplicationAddress;
        public IntPtr lpMaximumApplicationAddress;
        public IntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }

    private static uint flag = 0x00;

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X86();

    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_X64();

    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0x00;
        try
        {
            SYSTEM_INFO info = new SYSTEM_INFO();
            GetSystemInfo(ref info);
            flag = info.dwOemId;
        }
        catch
        {
            // On any failure the code is left at 0, which routes calls to the x86 library.
            flag = 0x00;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows x86, IA64 and AMD64 architecture codes. Any other code
        // returns 0 without calling a native library.
        if (flag == 0x00) return __emruntime_gxxx_X86();
        if (flag == 0x06) return __emruntime_gxxx_IA64();
        if (flag == 0x09) return __emruntime_gxxx_X64();
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
