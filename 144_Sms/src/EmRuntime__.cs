/*
 * Picks at run time which of three architecture-specific native libraries to call for one shared
 * export. The static constructor asks Windows for system information once and caches the processor
 * architecture code in a static field. The public method then branches on that cached code to the
 * x86, IA64 or x64 import, so callers never choose a library themselves.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 1699

public class EmRuntime__ {
  [DllImport("kernel32", CallingConvention=CallingConvention.Winapi, ExactSpelling=true, EntryPoint="GetSystemInfo"), SuppressUnmanagedCodeSecurity]
  [MethodImplAttribute(MethodImplOptions.NoInlining)]
  extern static void GetSystemInfo(ref  SYSTEM_INFO cpuinfo);
  [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
  struct SYSTEM_INFO {
    /// <summary>
    /// Read as one 32-bit value, this overlays the architecture code in its low 16 bits, with a
    /// reserved upper half.
    /// </summary>
    public uint dwOemId;
    public uint dwPageSize;
    /// <summary>
    /// Pointer-sized fields keep this layout matching the native structure in both 32- and 64-bit
    /// processes.
    /// </summary>
    public UIntPtr lpMinimumApplicationAddress;
    public UIntPtr lpMaximumApplicationAddress;
    public UIntPtr dwActiveProcessorMask;
    public uint dwNumberOfProcessors;
    public uint dwProcessorType;
    public uint dwAllocationGranularity;
    public uint dwProcessorLevel;
    public uint dwProcessorRevision;
  } 

  static uint flag = 0;
  [DllImport("EmRuntime_X86.dll", CallingConvention=CallingConvention.Winapi, ExactSpelling=true, CharSet=CharSet.Ansi, EntryPoint="__emruntime_gxxx"), SuppressUnmanagedCodeSecurity]
  [MethodImplAttribute(MethodImplOptions.NoInlining)]
  extern static int __emruntime_gxxx_X86();
  [DllImport("EmRuntime_X64.dll", CallingConvention=CallingConvention.Winapi, ExactSpelling=true, CharSet=CharSet.Ansi, EntryPoint="__emruntime_gxxx"), SuppressUnmanagedCodeSecurity]
  [MethodImplAttribute(MethodImplOptions.NoInlining)]
  extern static int __emruntime_gxxx_X64();
  [DllImport("EmRuntime_IA64.dll", CallingConvention=CallingConvention.Winapi, ExactSpelling=true, CharSet=CharSet.Ansi, EntryPoint="__emruntime_gxxx"), SuppressUnmanagedCodeSecurity]
  [MethodImplAttribute(MethodImplOptions.NoInlining)]
  extern static int __emruntime_gxxx_IA64();

  [MethodImplAttribute(MethodImplOptions.NoInlining)]
  static EmRuntime__()
  {
    flag=0;
    // If the call throws, flag stays 0, which later selects the x86 library.
    try {
      SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
      GetSystemInfo(ref  cpuinfo);
      flag=cpuinfo.dwOemId;
  } catch {flag=0;}
  }

  [MethodImplAttribute(MethodImplOptions.NoInlining)]
  public static int __emruntime_gxxx()
  {
    // Codes follow the Windows processor-architecture values: 0 x86, 6 IA64, 9 AMD64. Each library
    // is loaded only when its import is first called.
    if ((flag==0))
      return  __emruntime_gxxx_X86();
    else if ((flag==6))
      return  __emruntime_gxxx_IA64();
    else if ((flag==9))
      return  __emruntime_gxxx_X64();
  // Any other architecture code returns 0 without calling native code.
  return 0;
  }

}
