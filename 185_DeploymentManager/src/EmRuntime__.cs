/*
 * Calls a native __emruntime_gxxx export, choosing one of three platform-specific DLLs. The static
 * constructor runs once, before the class is first used, and stores the first SYSTEM_INFO field
 * from GetSystemInfo in flag. __emruntime_gxxx then reads that value to pick the import.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
 [MethodImpl(MethodImplOptions.NoInlining)]
 static EmRuntime__()
 {
  flag = 0;
  try{
   SYSTEM_INFO cpuinfo;
   cpuinfo = new SYSTEM_INFO();
   GetSystemInfo(ref cpuinfo);
   flag = cpuinfo.dwOemId;
  }catch{
   // If GetSystemInfo throws, flag stays 0, so later calls go to the X86 library.
   flag = 0;
  }
 }
 /// <summary>
 /// The field order matches the native layout that GetSystemInfo fills by reference. Reordering the
 /// fields would shift every value read back.
 /// </summary>
 struct SYSTEM_INFO {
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
  
 [DllImport("kernel32")]
 [MethodImpl(MethodImplOptions.NoInlining)]
 private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);   
 
 
[MethodImpl(MethodImplOptions.NoInlining)]
 public static int __emruntime_gxxx()
 {
  // A flag of 0 selects X86, 6 selects IA64 and 9 selects X64. Any other value returns 0 without
  // loading a native library.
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
  return 0;
 }
  [DllImport("EmRuntime_X86.dll",EntryPoint="__emruntime_gxxx")]
 [MethodImpl(MethodImplOptions.NoInlining)]
 private static extern int __emruntime_gxxx_X86();
  [DllImport("EmRuntime_X64.dll",EntryPoint="__emruntime_gxxx")]
 [MethodImpl(MethodImplOptions.NoInlining)]
 private static extern int __emruntime_gxxx_X64();
  [DllImport("EmRuntime_IA64.dll",EntryPoint="__emruntime_gxxx")]
 [MethodImpl(MethodImplOptions.NoInlining)]
 private static extern int __emruntime_gxxx_IA64();
 
 [MethodImpl(MethodImplOptions.NoInlining)]
 public EmRuntime__() : base()
 {
 }
 
 private static uint flag;
}
