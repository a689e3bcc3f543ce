/*
 * Declares three classes that hold only fields and two properties, with no methods, plus an enum
 * giving 31 item kinds the numbers 1 through 31.
 */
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
        /// Static, so one logger is shared by every TreeLoader instance; each class here declares
        /// its own separate static field.
        /// </summary>
        public static EvtaBex mLog;
        private LLSession mSession;
        /// <summary>
        /// Being readonly, this can be assigned only in an initializer or constructor, so it cannot
        /// change after construction.
        /// </summary>
        private readonly int mItemNumber;
        private bool mHasFilter;
        private Hashtable mFilterTable;
        private string[] mSizeFilter;
        private List<string[]> mCreatedTimeFilterList;
        private List<string[]> mModifiedTimeFilterList;
        private int mStatus;
        private string mErrorMessage;

        /// <summary>
        /// The public setter lets any caller overwrite the status; it starts at 0.
        /// </summary>
        public int Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }

        /// <summary>
        /// Read-only from outside, and null until code inside the class assigns it.
        /// </summary>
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

    /// <summary>
    /// Numbering starts at 1, so default(LivelinkIconType), which is 0, matches no named member.
    /// </summary>
    public enum LivelinkIconType
    {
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
