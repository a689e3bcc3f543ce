/*
 * Holds the settings of one dump job: root and job directories, server and agent endpoints, agent
 * type, plan and job identity, content file paths, network path login, plan level, last dump time
 * and a temporary time file, plus a helper for the plan database. Every property except Progress
 * is get-only, so these values can be set only from inside the class.
 */
using System;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class DumpConfig
    {
        #region Members

        static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A static field of the class's own type, shared by all instances in the process.
        /// </summary>
        static DumpConfig mConfig;

        string mRootDir;

        string mServerHost;

        int mServerPort;

        string mAgentHost;

        int mAgentPort;

        int mAgentType;

        bool mRunWithElevatedPrivileges;

        string mPlanName;

        string mPlanId;

        string mJobId;

        string mContentXmlPath;

        string mContentWrkPath;

        string mJobDir;

        /// <summary>
        /// These four hold a default-login flag, path, user and password like AgentNetPathInfo
        /// does, but as separate fields and with no domain.
        /// </summary>
        bool mDefLogin;

        string mNetPath;

        string mNetUser;

        string mNetPassword;

        int mProgress;

        int mLevel;

        /// <summary>
        /// The last dump time and the temporary time file sit side by side and are both exposed
        /// read-only.
        /// </summary>
        long mLastDumpTime;

        string mTempTimeFile;

        /// <summary>
        /// A public field, so unlike the settings above it can be replaced from outside the class.
        /// </summary>
        public MSSQLDBHelper mPlanDBHelper;

        #endregion

        #region Properties

        public string RootDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRootDir; }
        }

        public string ServerHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mServerHost; }
        }

        public int ServerPort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mServerPort; }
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

        public int AgentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mAgentType; }
        }

        public bool RunWithElevatedPrivileges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRunWithElevatedPrivileges; }
        }
        public string PlanName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPlanName; }
        }
        public string PlanId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPlanId; }
        }

        public string JobId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mJobId; }
        }

        /// <summary>
        /// Both content paths are plain strings, with no check that the files exist.
        /// </summary>
        public string ContentXmlPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mContentXmlPath; }
        }

        public string ContentWrkPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mContentWrkPath; }
        }
        public string JobDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mJobDir; }
        }
        public bool DefLogin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mDefLogin; }
        }

        public string NetPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetPath; }
        }

        public string NetUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetUser; }
        }

        public string NetPassword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetPassword; }
        }

        /// <summary>
        /// The only settable property here, so callers can update progress while the other settings
        /// stay fixed.
        /// </summary>
        public int Progress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mProgress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mProgress = value; }
        }

        /// <summary>
        /// Reads mLevel; no field is named after the property.
        /// </summary>
        public int PlanLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mLevel; }
        }

        public long LastDumpTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mLastDumpTime; }
        }

        public string TempTimeFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mTempTimeFile;
            }
        }

        #endregion
    }
}
