/*
 * Holds the settings of one load job: job and plan ids, job directory, content file path, agent
 * and network server endpoints, root directory, restore option, a web name table, file location,
 * network path info, and switches for modify, delete, e-mail, version merging and workflow. Most
 * properties are get-only. JobDir, FileLoaction, Progress, ReplicatorXml and ItemCountInLoad can
 * also be set, and CurrentJobNum is static.
 */
using System;
using System.Collections;
using Ralmeno.Common;
using Ralmeno.Replicator;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class LoadConfig
    {
        /// <summary>
        /// Static, so one job number is read and written by every LoadConfig and every caller in
        /// the process.
        /// </summary>
        public static int CurrentJobNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mCurrentJobNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mCurrentJobNum = value; }
        }

        #region Members

        static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A static field of the class's own type, shared across the process.
        /// </summary>
        static LoadConfig mConfig;

        string mJobId;

        string mPlanId;

        string mJobDir;

        string mContentXmlPath;

        string mAgentHost;

        int mAgentPort;

        string mNetServerHost;

        int mNetServerPort;
        string mRootDir;

        int mRestoreOption;

        /// <summary>
        /// Web names are kept in a Hashtable with no property, so only code inside the class reads
        /// them.
        /// </summary>
        Hashtable mWebNames;

        bool mRunWithElevatedPrivileges;

        string mFileLoaction;

        AgentNetPathInfo mNetPathInfo;

        #endregion

        #region Properties

        /// <summary>
        /// The getters in this region read fields declared further down, in the Other region. Those
        /// fields stay false, zero or null until something inside the class sets them.
        /// </summary>
        public bool IsReplicatorModify
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIsReplicatorModify; }
        }

        public bool IsReplicatorDelete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIsReplicatorDelete; }
        }

        public bool IsSendEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIsSendEmail; }
        }

        public bool IsMergeVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIsMergeVersion; }
        }

        public bool IsWorkflow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIsWorkflow; }
        }

        public int ItemCountInLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mItemCountInLoad; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mItemCountInLoad = value; }
        }

        public string ReplicatorXml
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mReplicatorXml; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mReplicatorXml = value; }
        }

        public int Progress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mProgress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mProgress = value; }
        }

        public string NetServerHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetServerHost; }
        }

        public int NetServerPort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetServerPort; }
        }

        /// <summary>
        /// Read/write, unlike most other settings, so callers can change the file location at any
        /// time.
        /// </summary>
        public string FileLoaction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mFileLoaction; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mFileLoaction = value; }
        }

        public string AgentHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mAgentHost; }
        }

        public int AgentPort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mAgentPort; }
        }

        /// <summary>
        /// Also settable, so callers can point the job at another directory.
        /// </summary>
        public string JobDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mJobDir; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mJobDir = value; }
        }

        public string JobId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mJobId; }
        }

        public string PlanId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPlanId; }
        }

        public string ContentXmlPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mContentXmlPath; }
        }

        public string RootDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRootDir; }
        }

        public int RestoreOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRestoreOption; }
        }


        public bool RunWithElevatedPrivileges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRunWithElevatedPrivileges; }
        }

        /// <summary>
        /// Returns the stored object itself, so callers can change its path, domain, user or
        /// password through its setters even though this property has no setter.
        /// </summary>
        public AgentNetPathInfo NetPathInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mNetPathInfo;
            }
        }

        #endregion

        #region Other

        /// <summary>
        /// Both counters are static and shared by all instances; mJobCount has no property of its
        /// own.
        /// </summary>
        static int mJobCount;
        static int mCurrentJobNum;

        bool mIsWorkflow;
        bool mIsMergeVersion;

        string mReplicatorXml;

        int mProgress;

        bool mIsSendEmail;

        bool mIsReplicatorDelete;

        bool mIsReplicatorModify;


        /// <summary>
        /// Settable from outside through ItemCountInLoad.
        /// </summary>
        int mItemCountInLoad;

        #endregion
    }
}
