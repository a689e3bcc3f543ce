/*
 * Holds the settings of one archive backup job: plan and job identifiers, the job and plan
 * directories, the content list as a path and as XML text, the media server host and port, and
 * switches for stubs, test runs, elevated privileges, single instance, RBS and hiding system
 * lists. Each value is exposed through a get-only property over a private field, so callers can
 * read the values through this class but not change them. Two properties ignore the fields and
 * return fixed values. Every getter is marked NoInlining, so each read is a real method call.
 */
using Ralmeno.Common;
using System;
using System.Runtime.CompilerServices;

namespace Ralmeno.ExtArchiver2010.Backup
{
    public class ArchiveBackupConfig
    {
        ///<summary>
        /// Logger
        ///</summary>
        private EvtaBex mLog;

        private string mPlanName;
        private string mJobId;
        private long mServerFlag;
        private string mJobDir;
        private string mPlanDir;
        private string mContentXmlPath;
        /// <summary>
        /// The content list is kept in two forms: mContentXmlPath names a file and mContentXml
        /// holds XML text. Separate properties return them, and nothing here ties one to the other.
        /// </summary>
        private string mContentXml;
        private string mContentTxtPath;

        private string mMediaHost;
        private int mMediaPort;
        private bool mCreateStub;
        private bool mTestArchive;
        private bool mRunWithElevatePrivileges;

        private DateTime mArchiveTime;

        private bool mSingleInstance;

        /// <summary>
        /// An integer form of the stub setting, exposed as CreateStubFlag beside the boolean
        /// CreateStub; the two are separate fields and neither is derived from the other.
        /// </summary>
        private int mCreateStubFlag;

        private bool mIsRBS;

        private bool mHideSystemList;

        private string mLogicalDriveId;

        /// <summary>
        /// Reads mHideSystemList; callers must use the property name exactly as spelled,
        /// HideSystenList.
        /// </summary>
        public bool HideSystenList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mHideSystemList; }
        }

        public bool IsRBS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIsRBS; }
        }

        public string PlanName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPlanName; }
        }

        public string JobId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mJobId; }
        }

        public long ServerFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mServerFlag; }
        }

        /// <summary>
        /// Returns true on every call; no field backs it, so it cannot differ between jobs.
        /// </summary>
        public bool AddMetadataColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public DateTime ArchiveTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mArchiveTime; }
        }

        public string JobDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mJobDir; }
        }

        public string PlanDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPlanDir; }
        }

        public string ContentXmlPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mContentXmlPath; }
        }

        public string ContentTxtPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mContentTxtPath; }
        }

        public string ContentXml
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mContentXml; }
        }

        public bool RunWithElevatePrivileges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRunWithElevatePrivileges; }
        }

        public int CreateStubFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mCreateStubFlag; }
        }

        /// <summary>
        /// Fixed at 2 for every instance, whatever the fields hold.
        /// </summary>
        public int AgentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 2; }
        }

        public string MediaHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mMediaHost; }
        }

        public bool CreateStub
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mCreateStub; }
        }

        public bool TestArchive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mTestArchive; }
        }

        public bool SingleInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSingleInstance; }
        }

        public int MediaPort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mMediaPort; }
        }

        public string LogicalDriveId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mLogicalDriveId; }
        }
    }
}
