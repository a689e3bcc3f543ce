using System;

public class EmRuntime__
{
// Fields
private static uint flag;

// Methods
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
static EmRuntime__()
{
    // Starting at 0 means a failing GetSystemInfo call sends __emruntime_gxxx to the X86 library.
    flag = 0;
    try
    {
        EmRuntime__.SYSTEM_INFO si;
        si = new EmRuntime__.SYSTEM_INFO();
        GetSystemInfo(ref si);
        // Only this first field is read from the filled structure, and it alone picks which native
        // library is called.
        flag = si.dwOemId;
    }
    catch (System.Exception)
    {
        flag = 0;
    }
}

[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public EmRuntime__()
{
}

[System.Runtime.InteropServices.DllImportAttribute("kernel32", EntryPoint = "GetSystemInfo")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

[System.Runtime.InteropServices.DllImportAttribute("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static extern System.Int32 __emruntime_gxxx_X86();

[System.Runtime.InteropServices.DllImportAttribute("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static extern System.Int32 __emruntime_gxxx_X64();

[System.Runtime.InteropServices.DllImportAttribute("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static extern System.Int32 __emruntime_gxxx_IA64();

[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static System.Int32 __emruntime_gxxx()
{
    // Every library exports the same entry point, and P/Invoke loads a library only on its first
    // call, so only the one matched here is ever loaded.
    if (flag == 0)
    {
        return (__emruntime_gxxx_X86());
    }
    else
    {
        if (flag == 6)
        {
            return (__emruntime_gxxx_IA64());
        }
        else
        {
            if (flag == 9)
            {
                return (__emruntime_gxxx_X64());
            }
            else
            {
                // Any other value returns 0 without touching a native library.
                return (0);
            }
        }
    }

}

/// <summary>
/// GetSystemInfo fills this by position, so the field order must not change.
/// </summary>
private struct SYSTEM_INFO
{
    public UInt32 dwOemId;
    public UInt32 dwPageSize;
    public System.UIntPtr lpMinimumApplicationAddress;
    public System.UIntPtr lpMaximumApplicationAddress;
    public System.UIntPtr dwActiveProcessorMask;
    public UInt32 dwNumberOfProcessors;
    public UInt32 dwProcessorType;
    public UInt32 dwAllocationGranularity;
    public UInt32 dwProcessorLevel;
    public UInt32 dwProcessorRevision;
}
}
