using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralmeno.Common;

using com.opentext.api;

namespace Ralmeno.Livelink
{
    public class TreeLoader
    {
        /// <summary>
        /// Static, so every loader shares one logger.
        /// </summary>
        public static EvtaBex mLog;
        private LLSession mSession;
        /// <summary>
        /// Readonly, so it is assigned only during construction.
        /// </summary>
        private readonly int mItemNumber;
        private bool mHasFilter;
        private Hashtable mFilterTable;
        private string[] mSizeFilter;
        private List<string[]> mCreatedTimeFilterList;
        private List<string[]> mModifiedTimeFilterList;
        private int mStatus;
        private string mErrorMessage;

        public int Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }

        public string ErrorMessage
        {
            get { return mErrorMessage; }
        }
    }

    internal class LivelinkBrowser
    {
        public static EvtaBex mLog;
        private AveMQClient mClient;
        private string mBrowseMessage;
        private string mSessionId;
        private string mTempFile;
    }
    internal class LivelinkBrowserMain
    {
        public static EvtaBex mLog;
        private DateTime mDeadLine;
        private AveMQClient mClient;
    }

    public enum LivelinkIconType
    {
        /// <summary>
        /// Values are numbered explicitly and start at 1. Reordering members keeps each number, and
        /// 0, the enum default, names no icon type.
        /// </summary>
        Workspace = 1,
        Appearance = 2,
        Category = 3,
        Channel = 4,
        Collection = 5,
        Compound_Document = 6,
        Custom_View = 7,
        Discussion = 8,
        Document = 9,
        Folder = 10,
        LiveReport = 11,
        Poll = 12,
        Project = 13,
        Prospector = 14,
        Shortcut = 15,
        Task_List = 16,
        Text_Document = 17,
        URL = 18,
        Workflow_Map = 19,
        Workflow_Status = 20,
        XML_DTD = 21,
        ProjectTemplate = 22,
        Task_Group = 23,
        Appearance_Workspace_Folder = 24,
        Prospector_Snapshot = 25,
        Topic = 26,
        Task = 27,
        News = 28,
        Milestone = 29,
        Generation = 30,
        Item = 31,
    }
}
public class EmRuntime__
{
    private static uint flag;
    [DllImport("kernel32", EntryPoint = "GetSystemInfo"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);
    [DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();
    [DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();
    [DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx"), MethodImpl(MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();
    [MethodImpl(MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        EmRuntime__.flag = 0U;
        try
        {
            SYSTEM_INFO system_info = default(SYSTEM_INFO);
            GetSystemInfo(ref system_info);
            // The low 16 bits of dwOemId overlay wProcessorArchitecture, so flag holds the
            // processor architecture code, read once per process.
            EmRuntime__.flag = system_info.dwOemId;
        }
        catch
        {
            // If the call throws, flag stays 0 and the x86 library is the one chosen.
            EmRuntime__.flag = 0U;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // 0, 6 and 9 are the Windows architecture codes for x86, IA64 and x64. P/Invoke loads a
        // DLL only on its first call, so only the library matching this machine has to exist. Any
        // other architecture returns 0 without loading one.
        if (EmRuntime__.flag == 0U)
        {
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        if (EmRuntime__.flag == 6U)
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        if (EmRuntime__.flag == 9U)
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        return 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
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
}
