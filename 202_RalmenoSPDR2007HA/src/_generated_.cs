using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class EmRuntime__
{
    [StructLayout(LayoutKind.Sequential)]
    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        public uint lpMinimumApplicationAddress;
        public uint lpMaximumApplicationAddress;
        public uint dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }

    private static uint flag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("kernel32", EntryPoint = "GetSystemInfo", CharSet = CharSet.None, ExactSpelling = false)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    /// <summary>
    /// All three imports share one entry point name and differ only in the DLL they load.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.None, ExactSpelling = false)]
    private static extern int __emruntime_gxxx_X86();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.None, ExactSpelling = false)]
    private static extern int __emruntime_gxxx_X64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx", CharSet = CharSet.None, ExactSpelling = false)]
    private static extern int __emruntime_gxxx_IA64();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        flag = 0u;
        try
        {
            SYSTEM_INFO cpuinfo = default(SYSTEM_INFO);
            GetSystemInfo(ref cpuinfo);
            // The OEM id picks which native library __emruntime_gxxx calls; if the query throws,
            // flag stays 0 and the X86 build is used.
            flag = cpuinfo.dwOemId;
        }
        catch
        {
            flag = 0u;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // Each import is bound on its first call, so only the library matching flag has to be
        // present: 0 selects X86, 6 IA64, 9 X64.
        if (flag == 0u)
        {
            return __emruntime_gxxx_X86();
        }
        if (flag == 6u)
        {
            return __emruntime_gxxx_IA64();
        }
        if (flag == 9u)
        {
            return __emruntime_gxxx_X64();
        }
        // Any other value returns 0 without loading a native library.
        return 0;
    }
}
namespace Ralmeno.SPDR2007HA
{
    using Ralmeno.Common;
    using Ralmeno.SPDR2007HAMessage;
    using System.Collections.Generic;
    using System.Xml;

    internal class GetHAServerInfo
    {
        private static EvtaBex mLog;
        public XmlDocument mRequest;
        private Ralmeno.SPDR2007HAMessage.StandByConfig mStandByConfig;
        private SPSAgentInfo mControlAgentInfo;
        private List<SyncDB> mDBList;
        private int mRole;
        private int mMethod;
        private string mFile;
    }
}
