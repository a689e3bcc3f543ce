using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Data.SqlClient;

using Ralmeno.Common;
using Ralmeno.SiteLevelDeplyManager;

using Microsoft.SharePoint.WebPartPages;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// Feature:    SiteLevelDeployManagerConfig
    /// Function:   Config parameters of main control of Site Collection Level Deploy Manager.
    ///             Implement all methods of SiteLevelDeployManagerConfig.    Tools of SiteLevelDeployManagerController.
    /// </summary>
    [AveVersionAttribute("$Revision: 103703 $")]
    public class SiteLevelDeployManagerConfig
    {
        #region Parameter declaration
        //Log object
        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);
        /// <summary>
        /// The single shared instance is held in a static field and starts as null.
        /// </summary>
        private static SiteLevelDeployManagerConfig mConfig = null;

        #region plan info
        //Plan path
        private string mPlanName;       //Plan Name
        private string mJobId;          //jobId for search schedule report
        /// <summary>
        /// This can differ from mPlanDir because each job may get its own directory for backup and
        /// temp files.
        /// </summary>
        private string mJobDir;         //When job start it may get a new dir to keep backup and temp file
        private string mPlanDir;        //Plan Dir
	    //Source
        private string mBackupDir;
        private string mRestoreDir;
        private string mIndexDBDir;
        private string mIndexItemDir;
        private string mContentXmlDir;
        private string mContentXmlPath;
        private string mContentWrkPath;
        //Source agent host
	    private string mAgentHost;
        private int mAgentPort;
        private string mRootDir;        //Root path
        //Work folder
        private string mTempfolder;     // path of temp folder
        //Server Host
        private string mServerHost;
        private int mServerPort;
        //Plan Level
        private int mPlanLevel;
        //Is Compress
        private int mIsCompress;
        private int mReplication;
        //Job Info
        private DateTime mJobStartTime;
        private long mQuota;
        private long mUsingUnit;
        /// <summary>
        /// This is a long, so totals past 2 GB do not overflow. It starts at 0 for each new config
        /// object.
        /// </summary>
        private long mRealDataSize = 0;	   			        // Data total size
        private bool mIsWaitTime = false;
        /// <summary>
        /// Pause, resume and stop are read under threadLock through their properties; the other
        /// flags here are read without it.
        /// </summary>
        private bool mIsPause = false;          //mIsPause represents the plan is paused. it's valued with link Command.PauseJob. Normally set as false;
        private bool mIsResume = false;         //mIsResume represents the plan is resumed from pause state. it's valued with link Command.StartJob
        private bool mIsBigFileState = false;
        private bool mIsFilter = false;
        //Dest hosts info 
        private ArrayList mDestHosts;
        /// <summary>
        /// This count is stored apart from mDestHosts, and nothing in this class ties it to
        /// mDestHosts.Count.
        /// </summary>
        private int mDestNum;
        private int mDestCurrentIndex;
        /// <summary>
        /// Counts destinations already run and starts at 0. mDestCurrentIndex is kept separately.
        /// </summary>
        private int mDestRunNum = 0;        //Already run number
        //For filter
        private ArrayList mDocumentFilter;      //Document filer
        private ArrayList mFolderFilter;        //Folder filter
        //CM Server
        private CMFileManager mFileManager = null;

        private bool mRunWithElevatedPrivileges;
        private string mCurrentDestAgentHostName;       // Destination agent host name
        private int mCurrentDestAgentHostPort;

        private bool mIsTestRun;
        private string mTestRunHeadFilePath;

        //For Replicator
        private bool mIsTwoWay;
        private bool mIsByteLevel;
        private bool mIsMergeVersion;
        private string mMasterHost;
        private int mMasterPort;
        private string mSlaveHost;
        private int mSlavePort;
        private string mWorkDir;
        /// <summary>
        /// Each member has an explicit number, so adding a member does not shift the values of the
        /// existing ones.
        /// </summary>
        public enum SiteLevelDeployManagerMainState
        {
            MasterMain = 0,
            SlaveDiff = 1,
            SlaveBackup = 2,
            MasterBackup = 3,
            SlaveLastImage = 4
        }
        /// <summary>
        /// The default is MasterMain until a caller sets CMMainState.
        /// </summary>
        private SiteLevelDeployManagerMainState mCMMainState = SiteLevelDeployManagerMainState.MasterMain;
        /// <summary>
        /// A SortedList keeps policies in ascending key order when enumerated. Calling Add with a
        /// key that is already present throws ArgumentException.
        /// </summary>
        private SortedList<int, TwoWayPolicy> mTwoWayPolicyList = new SortedList<int, TwoWayPolicy>();
        private int mIsContent;
        private int mIsConfiguration;
        private int mIsSecurity;
        private BaseFileStorage mBaseFileLocation;
        private int mRestoreOption;
        private string mTrueAgent = null;
        /// <summary>
        /// Both all-list flags default to true, so lists are not restricted until these are set
        /// otherwise.
        /// </summary>
        private bool mIsSupportAllList = true;
        private bool mTwoWaySupportAllList = true;
        private bool mIsCheckStateStart = false;
        private bool mIsDestNewCreated = false;
        private string mReplicatorXml;
        private int mProgress;
        private DateTime mJobBaseTime;
        private bool mIsSendEmail;
        private bool mIsReplicatorModify = false;
        private bool mIsReplicatorDelete = false;
        private int mReconnectTimeoutMinutes;

        private FilterRule mFilterRule;
        /// <summary>
        /// The lock object used by IsStop, IsPause and IsResume.
        /// </summary>
        private object threadLock = new object();
        private bool mIsStop = false;                  // mIsStop represents the plan is stopped. it's valued with link Command.StopJob. Normally set as false;
        #endregion
        #endregion

        #region Read configuration message from web.config
        /// <summary>
        /// No range check is applied, so zero or a negative value is stored as given, unlike
        /// Progress.
        /// </summary>
        public int ReconnectTimeoutMinutes
        {
            get { return mReconnectTimeoutMinutes; }
            set { mReconnectTimeoutMinutes = value; }
        }

        public bool IsReplicatorModify
        {
            get
            {
                return mIsReplicatorModify;
            }
        }

        public bool IsReplicatorDelete
        {
            get
            {
                return mIsReplicatorDelete;
            }
        }

        public bool IsSendEmail
        {
            get
            {
                return mIsSendEmail;
            }
        }

        public DateTime JobBaseTime
        {
            get
            {
                return mJobBaseTime;
            }
        }

        public bool IsDestNewCreated
        {
            get
            {
                return mIsDestNewCreated;
            }
        }

        public string TrueAgent
        {
            get
            {
                return mTrueAgent;
            }
        }

        public string RestoreDir
        {
            get { return mRestoreDir; }
        }

        public BaseFileStorage BaseFileLocation
        {
            get
            {
                return mBaseFileLocation;
            }
        }

        public bool IsSupportAllList
        {
            get
            {
                return mIsSupportAllList;
            }
        }

        public bool IsTwoWaySupportAllList
        {
            get
            {
                return mTwoWaySupportAllList;
            }
        }

        public bool IsByteLevel
        {
            get
            {
                return mIsByteLevel;
            }
        }

        public bool IsMergeVersion
        {
            get
            {
                return mIsMergeVersion;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller's additions or removals change the
        /// config itself.
        /// </summary>
        public SortedList<int, TwoWayPolicy> TwoWayPolicyList
        {
            get
            {
                return mTwoWayPolicyList;
            }
        }

        public SiteLevelDeployManagerMainState CMMainState
        {
            get { return mCMMainState; }
            set { mCMMainState = value; }
        }

        /// <summary>
        /// Values outside 0..100 are silently ignored and the previous value is kept. For example,
        /// with progress at 40, setting 101 or -1 leaves it at 40, while setting 0 or 100 is
        /// stored.
        /// </summary>
        public int Progress
        {
            get { return mProgress; }
            set 
            {
                if (value >= 0 && value <= 100)
                {
                    mProgress = value;
                }
            }
        }

        /// <summary>
        /// Get work directory of plan
        /// </summary>
        /// <returns> work directory</returns>
        public string WorkDir
        {
            get { return mWorkDir; }
        }

        /// <summary>
        /// Get backup full path
        /// </summary>
        /// <returns>Backup full path</returns>
        public string BackupDir
        {
            get
            {
                return mBackupDir;
            }
        }

        public string IndexDBDir
        {
            get
            {
                return mIndexDBDir;
            }
        }
        public string IndexItemDir
        {
            get
            {
                return mIndexItemDir;
            }
        }
        public string ContentXmlDir
        {
            get
            {
                return mContentXmlDir;
            }
        }

        public string MasterHost
        {
            get { return mMasterHost; }
        }

        public int MasterPort
        {
            get { return mMasterPort; }
        }

        /// <summary>
        /// Unlike MasterHost and MasterPort, the slave endpoint can be reassigned after setup.
        /// </summary>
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

        /// <summary>
        /// Get whether the plan is two way
        /// </summary>
        /// <returns>True or false</returns>
        public bool IsTwoWay
        {
            get
            {
                if (mIsTwoWay)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the path of test run head file
        /// </summary>
        public string TestRunHeadFilePath
        {
            get
            {
                return mTestRunHeadFilePath;
            }
        }

        /// <summary>
        /// Returns whether the plan is a test run
        /// </summary>
        public bool IsTestRun
        {
            get
            {
                return mIsTestRun;
            }
            set
            {
                mIsTestRun = value;
            }
        }

        public long RealDataSize
        {
            get
            {
                return mRealDataSize;
            }
            set
            {
                mRealDataSize = value;
            }
        }

        /// <summary>
        /// Get job start time
        /// </summary>
        /// <returns>mJobStartTime, job start time</returns>
        public DateTime JobStartTime
        {
            get
            {
                return mJobStartTime;
            }
        }

        /// <summary>
        /// Quota of plan
        /// </summary>
        public long Quota
        {
            get
            {
                return mQuota;
            }
        }

        /// <summary>
        /// Unit of quota
        /// </summary>
        public long UsingUnit
        {
            get
            {
                return mUsingUnit;
            }
        }
        /// <summary>
        /// Support big file
        /// </summary>
        /// <returns>True or false</returns>
        public bool IsBigFileState
        {
            get
            {
                return mIsBigFileState;
            }
            // Writable so the big-file state can be switched while a job is running.
            set
            {
                mIsBigFileState = value;
            }
        }

        public bool IsWaitTime
        {
            get
            {
                return mIsWaitTime;
            }
            set
            {
                mIsWaitTime = value;
            }
        }

        public string ReplicatorXml
        {
            get
            {
                return mReplicatorXml;
            }
            set
            {
                mReplicatorXml = value;
            }
        }

        /// <summary>
        /// Get running state
        /// </summary>
        /// <returns>True or false</returns>
        public bool IsStop
        {
            // Read under threadLock so it pairs with writes made under the same lock. The value
            // can change right after it is returned.
            get
            {
                lock (threadLock)
                {
                    return mIsStop;
                }
            }
        }

        /// <summary>
        /// Get running state
        /// </summary>
        /// <returns>True or false</returns>
        public bool IsPause
        {
            get
            {
                lock (threadLock)
                {
                    return mIsPause;
                }
            }
        }

        /// <summary>
        /// Get running state
        /// </summary>
        /// <returns>True or false</returns>
        public bool IsResume
        {
            get
            {
                lock (threadLock)
                {
                    return mIsResume;
                }
            }
        }

        /// <summary>
        /// Get whether plan is used filter
        /// </summary>
        /// <returns>True or false</returns>
        public bool IsFilter
        {
            get
            {
                return mIsFilter;
            }
        }

        public int Replication
        {
            get
            {
                return mReplication;
            }
        }


        /// <summary>
        /// Get the number that is running
        /// </summary>
        /// <returns>Number that is running</returns>
        public int DestRunNum
        {
            get
            {
                return mDestRunNum;
            }
        }


        /// <summary>
        /// Get whether the plan is compress
        /// </summary>
        /// <returns>Compress or no</returns>
        public int IsCompress
        {
            get
            {
                return mIsCompress;
            }
        }

        /// <summary>
        /// Get destination agent host name
        /// </summary>
        /// <returns>Destination agent host name</returns>
        public string CurrentDestAgentHostName
        {
            get
            {
                return mCurrentDestAgentHostName;
            }
        }

        /// <summary>
        /// Get destination port
        /// </summary>
        /// <returns>Destination port</returns>
        public int CurrentDestAgentHostPort
        {
            get
            {
                return mCurrentDestAgentHostPort;
            }
        }

        public int DestCurrentIndex
        {
            get
            {
                return mDestCurrentIndex;
            }
        }

        /// <summary>
        /// Get destination hosts set
        /// </summary>
        /// <returns>Destination host set</returns>
        public ArrayList DestHosts
        {
            get
            {
                return mDestHosts;
            }
        }

        /// <summary>
        /// Get server host
        /// </summary>
        /// <returns>Server host</returns>
        public string ServerHost
        {
            get
            {
                return mServerHost;
            }
        }

        /// <summary>
        /// Get number of destinations
        /// </summary>
        /// <returns>Number of destinations</returns>
        public int DestNum
        {
            // Reported separately from DestHosts, so it can differ from DestHosts.Count if only
            // one of them is updated.
            get
            {
                return mDestNum;
            }
        }

        public int ServerPort
        {
            get
            {
                return mServerPort;
            }
        }

        /// <summary>
        /// Get host
        /// </summary>
        /// <returns>Source agent host</returns>
        public string AgentHost
        {
            get
            {
                return mAgentHost;
            }
        }

        /// <summary>
        /// Get port
        /// </summary>
        /// <returns>Source agent port</returns>
        public int AgentPort
        {
            get
            {
                return mAgentPort;
            }
        }

        /// <summary>
        /// Get plan directory
        /// </summary>
        /// <returns>Plan directory</returns>
        public string PlanDir
        {
            get
            {
                return mPlanDir;
            }
        }

        public string JobDir
        {
            get
            {
                return mJobDir;
            }
        }

        /// <summary>
        /// Get plan name
        /// </summary>
        /// <returns>Plan name</returns>
        public string PlanName
        {
            get
            {
                return mPlanName;
            }
        }

        public string JobId
        {
            get
            {
                return mJobId;
            }
        }



        /// <summary>
        /// Get index writer path
        /// </summary>
        /// <returns>Content XML path</returns>
        public string ContentXmlPath
        {
            get
            {
                return mContentXmlPath;
            }
        }

        /// <summary>
        /// Get index writer work path
        /// </summary>
        /// <returns>Content XML work path</returns>
        public string ContentWrkPath
        {
            get
            {
                return mContentWrkPath;
            }
        }


        /// <summary>
        /// Get root directory of plan
        /// </summary>
        /// <returns>Root directory of plan</returns>
        public string RootDir
        {
            get
            {
                return mRootDir;
            }
        }

        public string TempFolder
        {
            get
            {
                return mTempfolder;
            }
        }

        /// <summary>
        /// Get plan level
        /// </summary>
        /// <returns>Level of plan</returns>
        public int PlanLevel
        {
            get
            {
                return mPlanLevel;
            }
        }

        public bool RunWithElevatedPrivileges
        {
            get { return mRunWithElevatedPrivileges; }
        }

        /// <summary>
        /// Content, Configuration and Security return int flags. The getter names drop the "Is"
        /// used by the fields.
        /// </summary>
        public int Content
        {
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
        /// Can be null when no filter rule has been set.
        /// </summary>
        public FilterRule JobFilterRule
        {
            get { return mFilterRule; }
        }
        #endregion

        /// <summary>
        /// The one configuration of the process, made on first use.
        /// </summary>
        public static SiteLevelDeployManagerConfig get()
        {
            if (mConfig == null)
                mConfig = new SiteLevelDeployManagerConfig();
            return mConfig;
        }
    }
}
