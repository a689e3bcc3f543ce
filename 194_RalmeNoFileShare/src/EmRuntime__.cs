/*
 * Picks, once per process, which of three native libraries serves __emruntime_gxxx. The type
 * initializer asks GetSystemInfo for the processor architecture and stores it in flag. Each later
 * call branches on that value and calls the export of the same name from the X86, IA64 or X64 DLL.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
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
    #region dll导入
    [System.Runtime.InteropServices.DllImport("kernel32")]
    private extern static void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);    
    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    private extern static int __emruntime_gxxx_X86();    
    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    private extern static int __emruntime_gxxx_X64();    
    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    private extern static int __emruntime_gxxx_IA64();    
    #endregion
    static uint flag = 0;
    /// <summary>
    /// Runs before first use. If the call throws, flag is 0 and the X86 library is chosen.
    /// </summary>
    static EmRuntime__()
    {
        try
        {
            SYSTEM_INFO si = new SYSTEM_INFO();
            GetSystemInfo(ref si);
            flag = si.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }
    /// <summary>
    /// 根据主机CPU环境动态加载对应Runtime文件版本
    /// </summary>
    public static int __emruntime_gxxx()
    {
        // The first field's low word is the Windows architecture code, so a 32-bit process on
        // 64-bit Windows reads 0 and loads the X86 DLL.
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else if (flag == 6)
        {
            return __emruntime_gxxx_IA64();
        }
        else if (flag == 9)
        {
            return __emruntime_gxxx_X64();
        }
        // Any other code returns 0 without calling native code. Each DLL loads only on its first
        // call, so only the chosen one has to exist.
        return 0;
    }
}
