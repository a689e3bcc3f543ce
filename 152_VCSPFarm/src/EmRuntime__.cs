/*
 * Picks a native library by processor architecture and forwards one integer-returning call to it.
 * The static constructor calls GetSystemInfo once and caches the first SYSTEM_INFO field in flag.
 * __emruntime_gxxx then branches on that value to one of three P/Invoke declarations that share
 * the entry point __emruntime_gxxx but live in separate DLLs. A DLL is loaded only when its
 * declaration is first called, so only the branch taken needs its DLL present.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

public class EmRuntime__
{
  /// <summary>
  /// Sequential layout matching the Win32 SYSTEM_INFO record that GetSystemInfo fills by reference,
  /// so field order and widths decide the offsets the native call writes to.
  /// </summary>
  private struct SYSTEM_INFO
  {
    public uint dwOemId;

    public uint dwPageSize;

    public System.UIntPtr lpMinimumApplicationAddress;

    public System.UIntPtr lpMaximumApplicationAddress;

    public System.UIntPtr dwActiveProcessorMask;

    public uint dwNumberOfProcessors;

    public uint dwProcessorType;

    public uint dwAllocationGranularity;

    public uint dwProcessorLevel;

    public uint dwProcessorRevision;
  }

  private static uint flag;

  [MethodImpl(MethodImplOptions.NoInlining)]
  static EmRuntime__()
  {
    flag = 0u;
    try
    {
      SYSTEM_INFO sYSTEM_INFO = default(SYSTEM_INFO);
      GetSystemInfo(ref sYSTEM_INFO);
      flag = sYSTEM_INFO.dwOemId;
    }
    catch
    {
      // If the call fails, for example because kernel32 cannot be reached, flag stays zero, and
      // __emruntime_gxxx treats that as the X86 case.
      flag = 0u;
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
    // Any flag other than 0, 6 or 9 returns 0 without loading any native library.
    return 0;
  }

  [MethodImpl(MethodImplOptions.NoInlining), DllImport("kernel32", CallingConvention = CallingConvention.Winapi, EntryPoint = "GetSystemInfo", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
  private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

  [DllImport("EmRuntime_X86.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "__emruntime_gxxx", ExactSpelling = false, PreserveSig = true, SetLastError = false), MethodImpl(MethodImplOptions.NoInlining)]
  private static extern int __emruntime_gxxx_X86();

  [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_X64.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "__emruntime_gxxx", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
  private static extern int __emruntime_gxxx_X64();

  [MethodImpl(MethodImplOptions.NoInlining), DllImport("EmRuntime_IA64.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "__emruntime_gxxx", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
  private static extern int __emruntime_gxxx_IA64();

  [MethodImpl(MethodImplOptions.NoInlining)]
  public EmRuntime__()
  {
  }
}
