/*
 * Declares the state for a content-manager backup job, held in four classes. The first is a
 * per-run worker that keeps database, report and current-destination state. The second is a job
 * configuration holding plan, directory, host, destination, filter, two-way and restore settings.
 * The third is a controller with report file names, error text and progress counters, and the
 * fourth is a static main holder with replicator status names. No methods are declared, so the
 * only behavior is property access: most properties just return a backing field, and a few also
 * have setters. The mLog, mConfig and mFileHandler statics repeated across classes are separate
 * fields, one set per class, not one shared value.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ralmeno.Common;
#endregion

namespace Ralmeno.AgentContentManager_Adv
{
    #region BACKUP

    #region class ContentManagerMainThread
    /// <summary>
    /// Per-run worker state: a SQL connection and command, a report, the destination host and port
    /// being worked on, a completion flag, an error message and the job type.
    /// </summary>
    [AveVersion("$Revision: 103704 $")]
    public class ContentManagerMainThread
    {
        #region var

        /// <summary>
        /// Each state constant's value is the same text as its name, so a state written to a log or
        /// compared as a string reads exactly like the identifier.
        /// </summary>
        private const string JOB_START = "JOB_START";
        private const string START_INCREMENTAL = "START_INCREMENTAL";
        private const string SOURCE_INCR_COMPARE = "SOURCE_INCR_COMPARE";
        private const string START_BACKUP = "START_BACKUP";
        private const string START_NEXT_JOB = "START_NEXT_JOB";
        private const string WAIT_FOR_BACKUP_END = "WAIT_FOR_BACKUP_END";
        private const string WAIT_FOR_RESTORE_END = "WAIT_FOR_RESTORE_END";
        private const string JOB_FAILED_END = "JOB_FAILED_END";
        private const string JOB_SUCCESSFUL_END = "JOB_SUCCESSFUL_END";
        private const string ALL_JOB_END = "ALL_JOB_END";
        private const string ALL_JOB_FAILED_END = "ALL_JOB_FAILED_END";
        private const string ALL_JOB_SUCCESSFUL_END = "ALL_JOB_SUCCESSFUL_END";
        private const string TIME_OUT = "TIME_OUT";
        private const string WAIT_DSTINCRCOMPARE = "WAIT_DSTINCRCOMPARE";
        private const string START_TEST_RUN = "START_TEST_RUN";
        private const string WAIT_TEST_RUN_END = "WAIT_TEST_RUN_END";

        /// <summary>
        /// Static, so one value is shared by every ContentManagerMainThread instance; it is
        /// distinct from the same-named static in ContentManagerConfig, ContentManagerController
        /// and ContentManagerMain.
        /// </summary>
        private static EvtaBex mLog;
        private static ContentManagerConfig mConfig;
        private static ContentManagerFileHandler mFileHandler;
        /// <summary>
        /// Instance fields, unlike the statics above, so each worker object has its own connection
        /// and command.
        /// </summary>
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private ContentManagerReport mReport;

        /// <summary>
        /// Host and port are stored as a pair, but only the host is exposed through a property.
        /// </summary>
        private string mCurrentDestHost;
        private int mCurrentDestPort;
        //for job complete to create schedule
        private bool mIsComplete;
        private string mErrorMsg;

        private CommonFunc.BackupAndRestoreType mJobType;
        /// <summary>
        /// To reconnect if there is no message transfer over this seconds.
        /// </summary>
        private int mReconnectTimeoutMinutes;
        #endregion

        #region property
        //for job complete to create schedule
        public bool IsComplete
        {
            // No setter, so only code inside this class can change the flag; a new instance
            // reports false, the default for bool.
            get { return mIsComplete; }
        }

        public string CurrentDestHost
        {
            // Returns null until something in this class assigns the host, since string fields
            // default to null.
            get { return mCurrentDestHost; }
        }

        #endregion

    }
    #endregion

    #region class ContentManagerConfig
    /// <summary>
    /// Holds job settings. Most members are read-only properties over private fields, so values can
    /// be assigned only from inside the class; the few settable ones carry run-time state such as
    /// progress, current destination index, data size and main state.
    /// </summary>
    [AveVersion("$Revision: 116057 $")]
    public class ContentManagerConfig
    {
        #region var
        private static EvtaBex mLog;
        /// <summary>
        /// A static field of the class's own type: a single ContentManagerConfig reference
        /// reachable from every instance and shared across the process.
        /// </summary>
        private static ContentManagerConfig mConfig;

        private string mPlanName;
        private string mJobId;
        private string mJobDir;
        private string mPlanDir;

        private string mBackupDir;
        private string mRestoreDir;

        private string mIndexDBDir;
        private string mIndexItemDir;
        private string mContentXmlDir;

        private string mContentXmlPath;
        private string mContentWrkPath;
        private string mAgentHost;
        private int mAgentPort;
        private string mRootDir;
        private string mServerHost;
        private int mServerPort;
        private int mPlanLevel;
        /// <summary>
        /// These option fields are int rather than bool, so callers read them as numbers; their
        /// meaning is not fixed by anything in this class.
        /// </summary>
        private int mIsCompress;
        private int mReplication;
        private DateTime mJobStartTime;
        private long mQuota;
        private long mUsingUnit;
        private long mRealDataSize;
        private bool mIsWaitTime;
        private bool mIsPause;
        private bool mIsResume;
        /// <summary>
        /// The explicit false initializers give the same value the bool default would, so removing
        /// them changes nothing.
        /// </summary>
        private bool mIsBigFileState = false;
        private bool mIsFilter = false;
        /// <summary>
        /// Untyped ArrayList: elements come back as object and must be cast by readers, and a wrong
        /// element type shows up only at cast time.
        /// </summary>
        private ArrayList mDestHosts;
        /// <summary>
        /// Count, current index and run number are separate ints, not computed from mDestHosts, so
        /// they can disagree with the list's Count unless callers keep them in step.
        /// </summary>
        private int mDestNum;
        private int mDestCurrentIndex;
        private int mDestRunNum;
        private ArrayList mDocumentFilter;
        private ArrayList mFolderFilter;

        private CMFileManager mFileManager;

        private bool mRunWithElevatedPrivileges;

        //for test run dest agenthost
        private string mCurrentDestAgentHostName;
        private int mCurrentDestAgentHostPort;

        private bool mIsTestRun;
        private string mTestRunHeadFilePath;


        //two way policy
        private bool mIsTwoWay;


        //secondary backup option
        private bool mIsByteLevel;
        private bool mIsMergeVersion;

        //for two way policy
        private string mSlaveHost;
        private int mSlavePort;

        private string mWorkDir;

        //for remote backup
        private ContentManagerMainState mCMMainState;
        /// <summary>
        /// SortedList keeps policies ordered by their int key and allows each key once; adding a
        /// duplicate key with Add throws ArgumentException.
        /// </summary>
        private SortedList<int, TwoWayPolicy> mTwoWayPolicyList;

        //for base storage and restore option
        private int mIsContent;
        private int mIsConfiguration;
        private int mIsSecurity;

        private BaseFileStorage mBaseFileLocation;

        private int mRestoreOption;
        

        //for supporting incremental compare
        private string mTrueAgent;
        private bool mIsSupportAllList;
        private bool mTwoWaySupportAllList;
        //for supporting incremental compare failed
        private bool mIsCheckStateStart;
        private bool mIsDestNewCreated;
        private string mReplicatorXml;

        //for master and slave connection
        private int mProgress;

        private DateTime mJobBaseTime;
        private bool mIsSendEmail;

        /// <summary>
        /// To reconnect if there is no message transfer over this seconds.
        /// </summary>
        private int mReconnectTimeoutMinutes;
        /// <summary>
        /// Move or Delete Object from source list scope.
        /// </summary>
        private int mDeleteType;
        private int mMoveAction;

        /// <summary>
        /// A new lock object per instance, so locking on it serializes only threads that share this
        /// same config object.
        /// </summary>
        private object threadLock = new object();

        private bool mIsStop;
        /// <summary>
        /// Decide whether the job is a DOCAVEXXXCM_ITEM Job.
        /// </summary>
        private bool mIsWorkFlow;
        #region state

        /// <summary>
        /// Values number from zero by default: MasterMain is 0, SlaveDiff 1, SlaveBackup 2,
        /// MasterBackup 3, SlaveLastImage 4. An unassigned field of this type therefore reads as
        /// MasterMain.
        /// </summary>
        public enum ContentManagerMainState
        {
            MasterMain,
            SlaveDiff,
            SlaveBackup,
            MasterBackup,
            SlaveLastImage,
        }
        #endregion

        public int DeleteType
        {
            get { return mDeleteType; }
        }
        public int MoveAction
        {
            get { return mMoveAction; }
        }
        /// <summary>
        /// Settable from outside, unlike most settings here, so the reconnect wait can be changed
        /// after the config is built.
        /// </summary>
        public int ReconnectTimeoutMinutes
        {
            get { return mReconnectTimeoutMinutes; }
            set { mReconnectTimeoutMinutes = value; }
        }
        public bool IsSendEmail
        {
            get { return mIsSendEmail; }
        }

        public DateTime JobBaseTime
        {
            get { return mJobBaseTime; }
        }

        public bool IsDestNewCreated
        {
            get { return mIsDestNewCreated; }
        }

        public string TrueAgent
        {
            get { return mTrueAgent; }
        }

        public string RestoreDir
        {
            get { return mRestoreDir; }
        }

        public BaseFileStorage BaseFileLocation
        {
            get { return mBaseFileLocation; }
        }

        public bool IsSupportAllList
        {
            get { return mIsSupportAllList; }
        }

        public bool IsTwoWaySupportAllList
        {
            get { return mTwoWaySupportAllList; }
        }

        public bool IsByteLevel
        {
            get { return mIsByteLevel; }
        }

        public bool IsMergeVersion
        {
            get { return mIsMergeVersion; }
        }

        /// <summary>
        /// The property has no setter, yet it returns the live SortedList, so callers can still add
        /// or remove policies in it.
        /// </summary>
        public SortedList<int, TwoWayPolicy> TwoWayPolicyList
        {
            get { return mTwoWayPolicyList; }
        }

        public ContentManagerMainState CMMainState
        {
            get { return mCMMainState; }
            // Starts as MasterMain (value 0) when never assigned, because of enum default
            // numbering.
            set { mCMMainState = value; }
        }

        public int Progress
        {
            get { return mProgress; }
            // Settable and unchecked: any int is accepted, including values below 0 or above 100.
            set { mProgress = value; }
        }

        public string WorkDir
        {
            get { return mWorkDir; }
        }

        public string BackupDir
        {
            get { return mBackupDir; }
        }

        public string IndexDBDir
        {
            get { return mIndexDBDir; }
        }

        public string IndexItemDir
        {
            get { return mIndexItemDir; }
        }

        public string ContentXmlDir
        {
            get { return mContentXmlDir; }
        }

        public string SlaveHost
        {
            get { return mSlaveHost; }
            set { mSlaveHost = value; }
        }

        public int SlavePort
        {
            get { return mSlavePort; }
            set { mSlavePort = value; }
        }

        public bool IsTwoWay
        {
            get { return mIsTwoWay; }
        }

        public string TestRunHeadFilePath
        {
            get { return mTestRunHeadFilePath; }
        }

        public bool IsTestRun
        {
            get { return mIsTestRun; }
            set { mIsTestRun = value; }
        }

        public long RealDataSize
        {
            get { return mRealDataSize; }
            // Settable from outside, so the stored size is whatever a caller last wrote,
            // independent of Quota and UsingUnit.
            set { mRealDataSize = value; }
        }

        public DateTime JobStartTime
        {
            get { return mJobStartTime; }
        }

        public long Quota
        {
            get { return mQuota; }
        }

        public long UsingUnit
        {
            get { return mUsingUnit; }
        }

        public bool IsBigFileState
        {
            get { return mIsBigFileState; }
            set { mIsBigFileState = value; }
        }

        public bool IsWaitTime
        {
            get { return mIsWaitTime; }
            set { mIsWaitTime = value; }
        }

        /// <summary>
        /// The property is used to get replication settings in config.xml
        /// cross each plan
        /// </summary>
        public string ReplicatorXml
        {
            get { return mReplicatorXml; }

            set { mReplicatorXml = value; }
        }
        public bool IsStop
        {
            get { return mIsStop; }
        }

        public bool IsPause
        {
            get { return mIsPause; }
        }

        public bool IsResume
        {
            get { return mIsResume; }
        }

        public bool IsFilter
        {
            get { return mIsFilter; }
        }

        public int Replication
        {
            get { return mReplication; }
        }

        public int DestRunNum
        {
            get { return mDestRunNum; }
        }

        public int IsCompress
        {
            get { return mIsCompress; }
        }

        public string CurrentDestAgentHostName
        {
            get { return mCurrentDestAgentHostName; }
        }

        public int CurrentDestAgentHostPort
        {
            get { return mCurrentDestAgentHostPort; }
        }

        public int DestCurrentIndex
        {
            get { return mDestCurrentIndex; }
            // No range check: the index can be set past the end of DestHosts or negative, and the
            // failure would surface only when the list is indexed.
            set { mDestCurrentIndex = value; }
        }

        public ArrayList DestHosts
        {
            // Returns the live ArrayList, so changes made by callers show up in every later read.
            get { return mDestHosts; }
        }

        public string ServerHost
        {
            get { return mServerHost; }
        }

        public int DestNum
        {
            get { return mDestNum; }
        }

        public int ServerPort
        {
            get { return mServerPort; }
        }

        public string AgentHost
        {
            get { return mAgentHost; }
        }

        public int AgentPort
        {
            get { return mAgentPort; }
        }

        public string PlanDir
        {
            get { return mPlanDir; }
        }

        public string JobDir
        {
            get { return mJobDir; }
        }

        public string PlanName
        {
            get { return mPlanName; }
        }

        public string JobId
        {
            get { return mJobId; }
        }

        public string ContentXmlPath
        {
            get { return mContentXmlPath; }
        }

        public string ContentWrkPath
        {
            get { return mContentWrkPath; }
        }

        public string RootDir
        {
            get { return mRootDir; }
        }

        public int PlanLevel
        {
            get { return mPlanLevel; }
        }

        public bool RunWithElevatedPrivileges
        {
            get { return mRunWithElevatedPrivileges; }
        }

        public int Content
        {
            // Content, Configuration and Security return the int fields whose names start with
            // mIs; they are numbers, not bools.
            get { return mIsContent; }
        }

        public int Configuration
        {
            get { return mIsConfiguration; }
        }

        public int Security
        {
            get { return mIsSecurity; }
        }

        public int RestoreOption
        {
            get { return mRestoreOption; }
        }

        /// <summary>
        /// Get or Set whether the target job is a work flow or not. 
        /// </summary>
        public bool IsWorkFlow
        {
            get { return mIsWorkFlow; }
            set { mIsWorkFlow = value; }
        }
        #endregion
    }
    #endregion

    #region class ContentManagerController
    /// <summary>
    /// Internal, so only code in the same assembly can reach it; holds report file names, error
    /// text and progress counters for a job run.
    /// </summary>
    [AveVersion("$Revision: 103704 $")]
    internal class ContentManagerController
    {
        #region var
        /// <summary>
        /// Plain file names with no directory, so any path they resolve to depends on where a
        /// caller combines them.
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "tempReport.txt";
        private const string REPORT_FILE_NAME = "Report.txt";

        private static EvtaBex mLog;
        private static ContentManagerConfig mConfig;
        private static ContentManagerFileHandler mFileHandler;

        /// <summary>
        /// Untyped ArrayList; entries must be cast when read.
        /// </summary>
        private ArrayList destAgentList;

        private ContentManagerReport mReport;
        private string mErrorMsg;
        private string mDestReportMsg;
        private string mCurrentJobErrorMsg;
        private CommonFunc.BackupAndRestoreType mJobType;

        /// <summary>
        /// These counters are int fields with no initializer, so each starts at 0.
        /// </summary>
        private int mTimeSpan;
        private int mProgress;
        private int mLastProgress;
        private int mTotal;
        private int mSingle;

        private bool mLoadTotal;//fireship load total progress.

        private int mBackupSum;
        private string mRunningDetail;
        #endregion

        #region property

        public string ErrorMsg
        {
            get { return mErrorMsg; }
            // ErrorMsg and CurrentJobErrorMsg are separate settable fields; writing one leaves the
            // other unchanged.
            set { mErrorMsg = value; }
        }

        public string CurrentJobErrorMsg
        {
            get { return mCurrentJobErrorMsg; }
            set { mCurrentJobErrorMsg = value; }
        }

        public int BackupSum
        {
            // Read-only from outside: starts at 0 and can change only inside the class.
            get { return mBackupSum; }
        }

        public string RunningDetail
        {
            get { return mRunningDetail; }
        }
        #endregion
    }
    #endregion

    #region class ContentManagerMain
    /// <summary>
    /// Every field here is static, so this state is one per process and is shared by all code that
    /// touches the type, with no per-job copy.
    /// </summary>
    [AveVersion("$Revision: 116057 $")]
    internal class ContentManagerMain
    {
        #region statics vars

        private static EvtaBex mLog;
        private static ContentManagerConfig mConfig;
        private static ContentManagerController mController;
        private static ContentManagerFileHandler mFileHandler;
        private static ContentManagerReport mReport;
        private static GroupFileSender mSender;

        /// <summary>
        /// Constants are compile-time values, so these initializers can use REPLICATOR_INITIAL and
        /// REPLICATOR_NORMAL even though they are declared further down. Status therefore starts as
        /// REPLICATOR_INITIAL and the last status as REPLICATOR_NORMAL.
        /// </summary>
        private static string mStatus = REPLICATOR_INITIAL;
        private static string mLastStatus = REPLICATOR_NORMAL;

        /// <summary>
        /// A single static lock object, so locking on it serializes across all threads in the
        /// process rather than per job.
        /// </summary>
        private static object mLock = new object();


        //for job complete to create schedule
        private static ContentManagerConfig.ContentManagerMainState mCMSstate;

        /// <summary>
        /// thread pool, including backup and restore pool
        /// </summary>
        private static ArrayList mThreadPool;


        private static CommonFunc.BackupAndRestoreType mJobType;

        private static string mErrorMsg;

        /// <summary>
        /// As with the worker's state names, each replicator status constant's value matches its
        /// own identifier text.
        /// </summary>
        private const string REPLICATOR_INITIAL = "REPLICATOR_INITIAL";
        private const string REPLICATOR_NORMAL = "REPLICATOR_NORMAL";
        private const string REPLICATOR_GENERATE_WRK = "REPLICATOR_GENERATE_WRK";
        private const string REPLICATOR_THROTTLE_CONTROL = "REPLICATOR_THROTTLE_CONTROL";
        private const string REPLICATOR_BACKUP_PROCESS = "REPLICATOR_BACKUP_PROCESS";
        private const string REPLICATOR_MINOR_JOB_CONTROL = "REPLICATOR_MINOR_JOB_CONTROL";
        private const string REPLICATOR_TIME_OUT = "REPLICATOR_TIME_OUT";
        private const string REPLICATOR_FAILED = "REPLICATOR_FAILED";
        private const string REPLICATOR_END = "REPLICATOR_END";
        /// <summary>
        /// A static initializer, so the value is read once when the type initializes; later
        /// reassignment of the source does not change this field.
        /// </summary>
        private static string fileWAPBackupProgress = CommonFunc.BackupRestoreStepsList.fileWAPBackupProgress;
        #endregion
    }
    #endregion

    #endregion
}
