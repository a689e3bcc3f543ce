/*
 * Chooses, once per process, which of three native libraries to call for the __emruntime_gxxx
 * export. The static constructor reads the first field of the structure filled by GetSystemInfo
 * and stores it in flag before any member of the class runs. __emruntime_gxxx then branches on
 * that stored value: 0 goes to the X86 import, 6 to IA64 and 9 to X64, and any other value returns
 * 0.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class EmRuntime__
{
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 dwOemId;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 dwPageSize;
        [MarshalAs(UnmanagedType.SysInt)]
        public IntPtr lpMinimumApplicationAddress;
        [MarshalAs(UnmanagedType.SysInt)]
        public IntPtr lpMaximumApplicationAddress;
        [MarshalAs(UnmanagedType.SysUInt)]
        public UIntPtr dwActiveProcessorMask;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 dwNumberOfProcessors;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 dwProcessorType;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 dwAllocationGranularity;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 dwProcessorLevel;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 dwProcessorRevision;
        }
    
    /// <summary>
    /// Only the static constructor writes this field, so the choice is fixed for the life of the
    /// process. A value of 0 means either the X86 reading or a failed system query.
    /// </summary>
    private static UInt32 flag = 0;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")][MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    /// <summary>
    /// The three imports share one entry point but name different DLLs, and P/Invoke only loads a
    /// DLL when its method is first called. So only the DLL on the chosen path has to be present.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")][MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")][MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")][MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0;
        // If the system query throws, flag stays 0, so later calls take the X86 path.
        try
        {
            SYSTEM_INFO info = new SYSTEM_INFO();
            GetSystemInfo(ref info);
            // The whole 32-bit field is stored and compared below; for example, a reading of 9
            // sends every later call to the X64 library.
            flag = info.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        if (flag == 0)
        {
            return __emruntime_gxxx_X86();
        }
        else
        {
            if (flag == 6)
            {
                return __emruntime_gxxx_IA64();
            }
            else
            {
                if (flag == 9)
                {
                    return __emruntime_gxxx_X64();
                }
                // An unmatched value calls none of the native libraries.
                return 0;
            }
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
}
