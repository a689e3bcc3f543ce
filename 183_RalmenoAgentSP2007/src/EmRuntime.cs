/// <summary>
/// Chooses, once per process, which of three native libraries that export __emruntime_gxxx to call,
/// based on the first field GetSystemInfo fills. The static constructor stores that field in flag,
/// and __emruntime_gxxx maps 0 to the X86 library, 6 to IA64 and 9 to X64. Any other value returns
/// 0 without calling native code.
/// </summary>
public class EmRuntime__
{
/// <summary>
/// Sequential layout keeps the fields in the order GetSystemInfo writes them.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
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
[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo")]
[System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static extern void GetSystemInfo(ref
SYSTEM_INFO cpuinfo);
/// <summary>
/// The three imports share one entry point name but bind to different DLLs, so only the library
/// actually called is loaded.
/// </summary>
[System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
[System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static extern int __emruntime_gxxx_X86();
[System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
[System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static extern int __emruntime_gxxx_X64();
[System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
[System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static extern int __emruntime_gxxx_IA64();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
static EmRuntime__() {
EmRuntime__.flag = 0;
try {
EmRuntime__.SYSTEM_INFO temp_Struct =
new EmRuntime__.SYSTEM_INFO();
EmRuntime__.GetSystemInfo(ref temp_Struct);
EmRuntime__.flag = (uint)temp_Struct.dwOemId;
} catch (System.Exception) {
// If GetSystemInfo throws, flag stays 0, so later calls go to the X86 library.
EmRuntime__.flag = 0;
}
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static int __emruntime_gxxx() {
if (EmRuntime__.flag==0) {
return EmRuntime__.__emruntime_gxxx_X86();
} else {
if (EmRuntime__.flag==6) {
return EmRuntime__.__emruntime_gxxx_IA64();
} else {
if (EmRuntime__.flag==9) {
return EmRuntime__.__emruntime_gxxx_X64();
} else {
return 0;
}
}
}
}
}
