/*
 * Picks one of three native libraries by processor architecture and calls the same export from it.
 * The static constructor runs before the first use of the class, asks Windows for system
 * information and keeps the reported architecture code in a static field. __emruntime_gxxx reads
 * that field on each call to choose which import to invoke.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

// åœ¨æ­¤å¤„è®¾ç½®æ‰€æœ‰ç­¾å? ************************************************/////

public class EmRuntime__ {
    #region å…¨å±€å˜é‡

    /// <summary>
    /// Starts at 0 so that if the static constructor fails, calls still go to the X86 library.
    /// </summary>
    private static UInt32 cpuOemId = 0;                   //OEMç±»å‹

    #endregion

    #region è¿è¡Œæ—¶å®ç°

    /// <summary>
    /// Fields stay in this order because the struct is passed by reference to the native
    /// GetSystemInfo, which fills it by position.
    /// </summary>
    private struct SYSTEM_INFO
    {
        public UInt32 dwOemId;
        public UInt32 dwPageSize;
        public UIntPtr lpMinimumApplicationAddress;
        public UIntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public UInt32 dwNumberOfProcessors;
        public UInt32 dwProcessorType;
        public UInt32 dwAllocationGranularity;
        public UInt32 dwProcessorLevel;
        public UInt32 dwProcessorRevision;
    }

    //å¤–éƒ¨dllå‡½æ•°å£°æ˜
    [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static private extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    /// <summary>
    /// All three imports name the same entry point in different DLLs, and P/Invoke loads a DLL only
    /// on its first call, so only the chosen one is loaded.
    /// </summary>
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static private extern Int32 __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static private extern Int32 __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    static private extern Int32 __emruntime_gxxx_IA64();

    //Gså‡½æ•°ä¸ºé™æ­¢å‡½æ•°ï¼Œåœ¨GSä¸­ä¸å¯åŠ¨æ€è°ƒç”¨
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Int32 __emruntime_gxxx()
    {
        // On an x64 machine the code is 9, so the X64 import runs; any unlisted code returns 0
        // without a native call.
        if (cpuOemId == 0)
            return __emruntime_gxxx_X86();
        else if (cpuOemId == 6)
            return __emruntime_gxxx_IA64();
        else if (cpuOemId == 9)
            return __emruntime_gxxx_X64();
        else
            return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        // Any failure here is swallowed and falls back to X86.
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            GetSystemInfo(ref cpuinfo);
            cpuOemId = cpuinfo.dwOemId;
        }
        catch
        {
            cpuOemId = 0;
        }
    }

    /// <summary>
    /// Holds no instance state; everything is static.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
    #endregion
}
