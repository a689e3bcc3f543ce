/*
 * Chooses one of three architecture-specific native libraries and forwards a single call to it.
 * The static constructor reads the dwOemId field of SYSTEM_INFO once into a shared static flag.
 * __emruntime_gxxx then branches on that flag to pick the matching import.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

public class EmRuntime__
{
#pragma warning disable 649

    /// <summary>
    /// Sequential layout mirrors the native SYSTEM_INFO so GetSystemInfo can fill it through ref,
    /// so field order and sizes must not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public System.IntPtr lpMinimumApplicationAddress;
        public System.IntPtr lpMaximumApplicationAddress;
        public System.IntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }

#pragma warning restore 649

    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
  
    /// <summary>
    /// Holds 0 both for the x86 value and after a failed query, so a failure routes calls to the
    /// X86 library.
    /// </summary>
    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        EmRuntime__.flag = (uint) 0U;
  
        // Any exception from the kernel32 call is swallowed and the flag is reset to 0, so the
        // type still initializes.
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            flag = cpuinfo.dwOemId;
        }
        catch { EmRuntime__.flag = (uint) 0U; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
  
  // Values 0, 6 and 9 map to the X86, IA64 and X64 imports, and any other value returns 0 without
  // a native call. A DllImport library is loaded only when its entry point is first called, so
  // only the chosen DLL must be present.
  if (EmRuntime__.flag == (uint) 0U)
  return EmRuntime__.__emruntime_gxxx_X86();
  if (EmRuntime__.flag == (uint) 6U)
  return EmRuntime__.__emruntime_gxxx_IA64();
  if (EmRuntime__.flag == (uint) 9U)
  return EmRuntime__.__emruntime_gxxx_X64();
  return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
