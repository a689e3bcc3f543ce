/*
 * Calls a native routine named __emruntime_gxxx from one of three DLLs, chosen by a value read
 * from the operating system. The static constructor calls the Windows GetSystemInfo function once
 * and stores its dwOemId in flag. __emruntime_gxxx then picks the DLL by that stored value and
 * returns the native result.
 */
using System;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Portal.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Publishing.Administration;
using Microsoft.SharePoint.Publishing.Fields;
using Microsoft.SharePoint.Publishing.Navigation;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Taxonomy;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;

public class EmRuntime__ : System.Object
{

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        // A failed native call lands in the catch and sets flag to 0, so the class still
        // initializes; an exception escaping a static constructor would make every later use of
        // the type throw.
        try
        { 
            SYSTEM_INFO sysInfo = new SYSTEM_INFO();
            GetSystemInfo(ref sysInfo);
            flag = sysInfo.dwOemId;
        }
        catch
        {
            flag = 0;
        }
    }
    /// <summary>
    /// Must match the Windows SYSTEM_INFO layout field by field, in order and width, because
    /// GetSystemInfo fills it by reference; only dwOemId is read.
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

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Flag 0, including the fallback after a failed lookup, routes to the X86 DLL; for
        // example, 9 would skip this branch and the next and call EmRuntime_X64.dll.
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
        // Any other value, such as 5, returns 0 and calls no DLL.
        return 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GetSystemInfo")]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    /// <summary>
    /// The three imports share one entry point name and differ only in the DLL file, so each DLL is
    /// bound only when its own wrapper is first called.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint="__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X86();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint="__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_X64();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint="__emruntime_gxxx")]
    private static extern int __emruntime_gxxx_IA64();

}
