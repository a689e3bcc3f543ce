/*
 * Calls the `__emruntime_gxxx` export of one of three native libraries, picking it once per
 * process from what `GetSystemInfo` reports. The static constructor stores the first `SYSTEM_INFO`
 * field in `flag`, and the public method dispatches on that value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class EmRuntime__ {
  /// <summary>
  /// The field order and sizes must match the native structure, because `GetSystemInfo` fills it in
  /// place through the `ref` argument.
  /// </summary>
  private struct SYSTEM_INFO {
    public uint dwOemId;
    public uint dwPageSize;
    public System.IntPtr lpMinimumApplicationAddress;
    public System.IntPtr lpMaximumApplicationAddress;
    public System.UIntPtr dwActiveProcessorMask;
    public uint dwNumberOfProcessors;
    public uint dwProcessorType;
    public uint dwAllocationGranularity;
    public uint dwProcessorLevel;
    public uint dwProcessorRevision;
  }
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
  private static uint flag;
  [MethodImpl(MethodImplOptions.NoInlining)]
  static EmRuntime__() {
    flag = 0;
    try {
      SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
      GetSystemInfo(ref cpuinfo);
      flag = cpuinfo.dwOemId;
    }
    catch {
      // If the native call throws, `flag` stays 0, so the X86 library is chosen.
      flag = 0;
    }
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int __emruntime_gxxx() {
    // A value of 0 picks X86, 6 picks IA64 and 9 picks X64. Any other value returns 0 without
    // calling any native entry.
    if (flag == 0)
      return __emruntime_gxxx_X86();
    else if (flag == 6)
      return __emruntime_gxxx_IA64();
    else if (flag == 9)
      return __emruntime_gxxx_X64();
    return 0;
  }
}
