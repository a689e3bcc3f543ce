/*
 * Keeps the state of a replication run for an agent host in static fields, so there is one such
 * state per process rather than one per instance. A string status moves through the REPLICATOR_
 * constants, and mLastStatus is kept beside mStatus; both start at REPLICATOR_INITIAL. The config,
 * controller, file handler, report and sender come from their classes' get() accessors. mLock is
 * one static object, so a lock taken on it excludes every thread in the process.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Text;

using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// Feature:    SiteLevelDeployManagerMain
    /// Function:   Implement all methods of ReplicatorMain. Control all procedures of Replicator for agent host.
    /// </summary>
    [AveVersionAttribute("$Revision: 107243 $")]
    internal class DocAveSiteLevelDeployManagerMain
    {
        #region Parameter declaration
        //Dispose state of Replicator
        private const string REPLICATOR_INITIAL = "REPLICATOR_INITIAL";
        private const string REPLICATOR_NORMAL = "REPLICATOR_NORMAL";

        private const string REPLICATOR_TWO_WAY = "REPLICATOR_TWO_WAY";
        private const string REPLICATOR_TWO_WAY_MASTER = "REPLICATOR_TWO_WAY_MASTER";
        private const string REPLICATOR_TWO_WAY_SLAVE = "REPLICATOR_TWO_WAY_SLAVE";

        private const string REPLICATOR_GENERATE_ITEM_IMAGE = "REPLICATOR_GENERATE_ITEM_IMAGE";
        private const string REPLICATOR_GENERATE_LOCAL_DIFF = "REPLICATOR_GENERATE_LOCAL_DIFF";
        private const string REPLICATOR_GENERATE_WRK = "REPLICATOR_GENERATE_WRK";
        private const string REPLICATOR_THROTTLE_CONTROL = "REPLICATOR_THROTTLE_CONTROL";
        private const string REPLICATOR_SLAVE_TO_MASTER = "REPLICATOR_SLAVE_TO_MASTER";
        private const string REPLICATOR_MASTER_TO_SLAVE = "REPLICATOR_MASTER_TO_SLAVE";
        private const string REPLICATOR_BACKUP_PROCESS = "REPLICATOR_BACKUP_PROCESS";
        private const string REPLICATOR_SLAVE_LAST_IMAGE = "REPLICATOR_SLAVE_LAST_IMAGE";
        private const string REPLICATOR_WAIT_SLAVE_END = "REPLICATOR_WAIT_SLAVE_END";

        /// <summary>
        /// These are the terminal states: timeout, failure and normal end.
        /// </summary>
        private const string REPLICATOR_TIME_OUT = "REPLICATOR_TIME_OUT";
        private const string REPLICATOR_FAILED = "REPLICATOR_FAILED";
        private const string REPLICATOR_END = "REPLICATOR_END";

        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);
        private static SiteLevelDeployManagerConfig mConfig = SiteLevelDeployManagerConfig.get();    // SiteLevelDeployManageConfig
        /// <summary>
        /// This is the same controller instance that SiteLevelDeployManagerController.get() hands
        /// every caller, created on first use.
        /// </summary>
        private static SiteLevelDeployManagerController mController = SiteLevelDeployManagerController.get();    //SiteLevelDeployManageController
        private static SiteLevelDeployManagerFileHandler mFileHandler = SiteLevelDeployManagerFileHandler.get();    //SiteLevelDeployManagerFileHandler
        private static SiteLevelDeployManagerReport mReport = SiteLevelDeployManagerReport.get();      //SiteLevelDeployManagerReport
        private static GroupFileSender mSender = GroupFileSender.get();
        /// <summary>
        /// Null until assigned, so a call through it before then throws NullReferenceException.
        /// </summary>
        private static IDBItemManager mItemManager = null;      //Database item manager
        /// <summary>
        /// Static, so its value persists between runs in the same process unless reassigned.
        /// </summary>
        private static string mStatus = REPLICATOR_INITIAL;
        private static string mLastStatus = REPLICATOR_INITIAL;
        private static bool mIsCurrentSlaveEnd = false;
        /// <summary>
        /// Because the object is static, locking on it excludes all threads of the process at once,
        /// not just those of one instance.
        /// </summary>
        private static object mLock = new object();
        //For generating XML for two-way slave
        private static SiteLevelDeployManagerConfig.SiteLevelDeployManagerMainState mCMSstate = SiteLevelDeployManagerConfig.SiteLevelDeployManagerMainState.SlaveDiff;
        //For clean
        private static ArrayList mThreadPool = new ArrayList();
        /// <summary>
        /// Holds the enum's default value until a job type is assigned.
        /// </summary>
        private static CommonFunc.BackupAndRestoreType mJobType;
        //Bug:0047885 VSS stored file cannot be deleted after restore finish
        private static bool mIsFirstDest = false;
        //Bug:0047931 Some Security info may be lost when restore with full restore option
        private static bool mNeedDeleteSqliteDB = false;
        //Total number of objects' data size
        private static long mTotalDataSize = 0;
        /// <summary>
        /// Both tables stay null until created. mMergeListError below is different: it exists from
        /// the start, so text can be appended without a null check.
        /// </summary>
        private static Hashtable mSlaveList;
        private static Hashtable mMasterList;
        private static StringBuilder mMergeListError = new StringBuilder();
        private static string mErrorMsg = String.Empty;

        #endregion

    }
}
