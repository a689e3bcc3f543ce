/*
 * Gathers the state for restoring SharePoint content as plain fields: RestoreConfig holds job and
 * plan identifiers, endpoints, working directories and option flags, and exposes them through
 * properties; RestoreItemReader keeps the position and buffers for reading a restore stream;
 * ContentManagerItemRestoreMain keeps process-wide static state such as destination paths,
 * conflict-file output, a named mutex and elevated-code delegates; RestoreAction names the
 * conflict outcomes as strings; RestoreController holds per-instance progress and failure
 * tracking. Each class opens its own log file, named from AgentModule's log directory, task ID and
 * process ID, when the class is first used.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Security;

using SP2007 = Microsoft.SharePoint;

using Ralmeno.AgentContentManager_Adv;
using Ralmeno.AgentSP2007;
using Ralmeno.DataTransfer;
using Ralmeno.Common;


namespace Ralmeno.AgentContentManager_Adv
{
    /// <summary>
    /// Configuration for one restore job; every value sits in a private field and is reached only
    /// through a property, most of them get-only, so anything without a setter can only be assigned
    /// inside this class.
    /// </summary>
    [AveVersion("$Revision: 108386 $")]
    public class RestoreConfig
    {

        /// <summary>
        /// Static initializer, run once before the type is first used, so AgentModule.LogDir,
        /// TaskID, ProcessID and the Log settings must already be set; with TaskID 7 and ProcessID
        /// 1200 the file is LogDir\ContentManagerRestoreConfigInit.7.1200.log, so each task and
        /// process pair writes its own file.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex( AgentModule.LogDir + "\\ContentManagerRestoreConfigInit." + AgentModule.TaskID + "." + AgentModule.ProcessID + ".log",
    "ContentManagerRestoreConfigInit", AgentModule.Log.Level, AgentModule.Log.IsCompress, AgentModule.Log.RemainDays );

        /// <summary>
        /// Static slot for a single shared RestoreConfig; it starts as null and nothing here
        /// assigns it.
        /// </summary>
        private static RestoreConfig mConfig = null;

        private string mJobId;
        private string mPlanId;
        private string mJobDir;
        private string mPlanDir;
        private string mContentXmlPath;
        private string mAgentHost;
        private int mAgentPort;
        private string mSourceHost;
        private int mSourcePort;
        private string mNetServerHost;
        private int mNetServerPort;
        private string mRootDir;
        private int mRestoreOption;
        private int mPlanLevel;
        /// <summary>
        /// Starts at -1 instead of the int default 0, so IsCompress reports -1 until a value is
        /// stored.
        /// </summary>
        private int mIsCompress = -1;
        /// <summary>
        /// Same -1 starting value as mIsCompress; IsSyncDelete returns -1 until it is assigned.
        /// </summary>
        private int mIsSyncDelete = -1;
        private bool mIsConfiguration = false;
        private string mXDeltaAppPath;
        private string mXDeltaDBPath;

        /// <summary>
        /// Read through IsSameClass together with mClassType below; both keep the defaults false
        /// and the first ContentItemType value until assigned.
        /// </summary>
        private bool mIsSameClass = false;
        private ContentItemType mClassType;
        /// <summary>
        /// Non-generic Hashtable created up front, so it is never null, but keys and values come
        /// back as object and need casts when read.
        /// </summary>
        private Hashtable mWebNames = new Hashtable();
        /// <summary>
        /// Public field rather than a property and null by default, so any caller must check it
        /// before use.
        /// </summary>
        public GroupFileSender sender = null;

        private bool mRunWithElevatedPrivileges = false;

        /// <summary>
        /// mIsLoad, mFileLoaction, mNetPathInfo, mFileManager and mItemCountInLoad are grouped
        /// together; only ItemCountInLoad has a setter, the rest are read-only from outside.
        /// </summary>
        private bool mIsLoad = false;
        private string mFileLoaction;
        private AgentNetPathInfo mNetPathInfo;
        private CMFileManager mFileManager = null;
        private int mItemCountInLoad;

        private bool mIsTestRun = false;
        /// <summary>
        /// Defaults to true, unlike the other flags here, so IsWorkflow reports true unless the
        /// class changes it.
        /// </summary>
        private bool mIsWorkflow = true;
        private string mWorkDir;
        private string mRestoreDir;
        private bool mIsMergeVersion;
        private bool mIsTwoWay;

        private bool mIsByteLevel = false;
        /// <summary>
        /// Both limits are long fields with no initializer, so they read 0 until assigned.
        /// </summary>
        private long mByteLevelFileSizeLimit;
        private long mDeleteBaseFileTimeLimit;
        private string mReplicatorXml;
        private int mProgress;
        private CommonFunc.BackupAndRestoreType mJobType;
        private BaseFileStorage mBaseFileLocation;
        private bool mIsSendEmail;
        private bool mIsPromote=false;
        private bool mSiteToWeb;

        /// <summary>
        /// mIsFaild and mError are exposed only through getters (IsFaild, Error), so outside code
        /// can read the failure state but not reset it.
        /// </summary>
        private bool mIsFaild=false;
        private string mError;

        private bool mIsIncludeUserProfiles;
        private int mReconnectTimeoutMinutes;
        private bool mConvertRelatedLinks;
        private bool mKeepFolderStructure;
        /// <summary>
        /// No initializer, so ListofFoler returns null until a list is assigned.
        /// </summary>
        private List<string> mListofFolder;
        private string mDestCurrentRegisteredDomainAndUser;


        /// <summary>
        /// Created at construction, so DictDemotionSiteUrlMapping never returns null; string keys
        /// use the default comparer, which is ordinal and case-sensitive, so two URLs differing
        /// only in letter case are separate entries.
        /// </summary>
        private Dictionary<string, string> mDictDemotionSiteUrlMapping = new Dictionary<string, string>();

        [AveVersion("$Revision: 108112 $")]
        public bool ConvertRelatedLinks
        {
            // NoInlining keeps each accessor as a real method call that the JIT will not fold into
            // the caller; every accessor in these classes carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mConvertRelatedLinks;
            }
        }

        [AveVersion("$Revision: 104784 $")]
        public string DestCurrentRegisteredDomainAndUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mDestCurrentRegisteredDomainAndUser;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mDestCurrentRegisteredDomainAndUser = value;
            }
        }

        [AveVersion("$Revision: 104164 $")]
        public bool KeepFolderStructure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mKeepFolderStructure;
            }
        }

        [AveVersion("$Revision: 104158 $")]
        public List<string> ListofFoler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mListofFolder;
            }
        }

        [AveVersion("$Revision: 104158 $")]
        public int ReconnectTimeoutMinutes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mReconnectTimeoutMinutes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mReconnectTimeoutMinutes = value;
            }
        }
        [AveVersion("$Revision: 103710 $")]
        public string Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mError;
            }
        }

        [AveVersion("$Revision: 103710 $")]
        public bool IsFaild
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mIsFaild;
            }
        }

        [AveVersion("$Revision: 103710 $")]
        public bool SiteToWeb
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSiteToWeb;
            }
        }

        [AveVersion("$Revision: 103710 $")]
        public bool IsSendEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mIsSendEmail;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public long ByteLevelFileSizeLimit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mByteLevelFileSizeLimit;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public long DeleteBaseFileTimeLimit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mDeleteBaseFileTimeLimit;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public BaseFileStorage BaseFileLocation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mBaseFileLocation;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public bool IsByteLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsByteLevel;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public bool IsMergeVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsMergeVersion;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public bool IsTestRun
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsTestRun;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public bool IsWorkflow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsWorkflow;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public bool IsIncludeUserProfiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsIncludeUserProfiles;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public string RestoreDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mRestoreDir;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mRestoreDir=value;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public string WorkDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mWorkDir;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mWorkDir=value;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public CommonFunc.BackupAndRestoreType JobType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mJobType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mJobType=value;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public int ItemCountInLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mItemCountInLoad;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mItemCountInLoad=value;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public string ReplicatorXml
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mReplicatorXml;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mReplicatorXml=value;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public int Progress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mProgress;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mProgress=value;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public string NetServerHost
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mNetServerHost;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public int NetServerPort
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mNetServerPort;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public AgentNetPathInfo NetPathInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mNetPathInfo;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public string FileLoaction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mFileLoaction;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public bool IsLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsLoad;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public int IsSyncDelete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsSyncDelete;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public int IsCompress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsCompress;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public bool IsSameClass
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mIsSameClass;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public ContentItemType ClassType
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mClassType;
            }
        }

        [AveVersion("$Revision: 103710 $")]
        public int PlanLevel
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mPlanLevel;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public string SourceHost
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mSourceHost;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public int SourcePort
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mSourcePort;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public string AgentHost
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mAgentHost;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public int AgentPort
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mAgentPort;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public string JobDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mJobDir;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public string PlanDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mPlanDir;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public string JobId
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mJobId;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public string PlanId
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mPlanId;
            }
        }

        [AveVersion("$Revision: 103704 $")]
        public string ContentXmlPath
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.mContentXmlPath;
            }
        }

        [AveVersion("$Revision: 103747 $")]
        public string RootDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mRootDir;
            }
        }

        [AveVersion("$Revision: 104001 $")]
        public string XDeltaAppPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mXDeltaAppPath;
            }
        }

        [AveVersion("$Revision: 104001 $")]
        public string XDeltaDBPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mXDeltaDBPath;
            }
        }
        [AveVersion("$Revision: 104015 $")]
        public int RestoreOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mRestoreOption;
            }
        }

        [AveVersion("$Revision: 104001 $")]
        public bool RunWithElevatedPrivileges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mRunWithElevatedPrivileges;
            }
        }
        [AveVersion("$Revision: 110016 $")]
        public bool IsTwoWay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsTwoWay;
            }
        }

        [AveVersion("$Revision: 110016 $")]
        public bool IsConfiguration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsConfiguration;
            }
        }

        [AveVersion("$Revision: 113828 $")]
        public Dictionary<string, string> DictDemotionSiteUrlMapping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mDictDemotionSiteUrlMapping;
            }
        }
    }

    /// <summary>
    /// Read ItemRestoreStream file
    /// </summary>

    [AveVersion("$Revision: 109585 $")]
    public class RestoreItemReader
    {
        /// <summary>
        /// Same per-task, per-process log naming as RestoreConfig, here under the RestoreItemReader
        /// prefix.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(AgentModule.LogDir + "\\RestoreItemReader." + AgentModule.TaskID + "." + AgentModule.ProcessID + ".log",
        "RestoreItemReader", AgentModule.Log.Level, AgentModule.Log.IsCompress, AgentModule.Log.RemainDays);

        private RestoreStream reader;

        private bool mIsWorkflow;

        private XmlDocument xdoc;

        /// <summary>
        /// Starts at 0 and is published read-only through CurrentFileSendSize; only code inside the
        /// reader can change it.
        /// </summary>
        private long mCurrentFileSendSize = 0;

        public long CurrentFileSendSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mCurrentFileSendSize;
            }
        }

        /// <summary>
        /// mGetFolderLevel and mPreLastLevel are public fields, so other classes can read and
        /// overwrite them directly; mPreLastLevel starts at -1, not 0.
        /// </summary>
        public bool mGetFolderLevel = false;
        public int mPreLastLevel = -1;
        /// <summary>
        /// Private counterpart of mPreLastLevel, also starting at -1; the field has no access
        /// modifier and is therefore private.
        /// </summary>
        int lastLevel = -1;

        bool folderIsNull = false;

        /// <summary>
        /// Stack of RestoreItem, so the item pushed last is the first one popped; it has no
        /// initializer and is null until created.
        /// </summary>
        private Stack<RestoreItem> mRemainItems;
        /// <summary>
        /// Holds one RestoreItem reference and is null until set, so readers must handle the null
        /// case.
        /// </summary>
        private RestoreItem mLastRestoreItem = null;
    }

    [AveVersion("$Revision: 122864 $")]
    internal class ContentManagerItemRestoreMain
    {
        /// <summary>
        /// Compile-time constant of 1; any use of it is replaced by the literal when compiled.
        /// </summary>
        private const int WRITECONFLICTSSUM = 1;

        /// <summary>
        /// Log for item restore, named with the ContentManagerItemRestore prefix plus task and
        /// process IDs, opened the first time the class is used.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(
                    AgentModule.LogDir + "\\ContentManagerItemRestore." + AgentModule.TaskID + "." + AgentModule.ProcessID + ".log",
                    "ContentManagerItemRestore", AgentModule.Log.Level, AgentModule.Log.IsCompress, AgentModule.Log.RemainDays );

        /// <summary>
        /// Every field in this class is static, so there is one copy per AppDomain, shared by every
        /// caller, not one per restore run.
        /// </summary>
        private static RestoreConfig mConfig;
        private static ContentManagerReport mReport;

        private static RestoreController mController;
        private static ContentManagerFileHandler mFileHandler;
        private static CommonFunc.BackupAndRestoreType mJobType;
        private static ArrayList mFolderFilter;
        private static ContentManagerCommon.ContentManagerConfigXml mConfigXml;
        /// <summary>
        /// Destination path strings for application, site, web, list, folder and list item levels;
        /// they have no initializer and start as null.
        /// </summary>
        private static string mAppliationDest;
        private static string mSiteItemDest;
        private static string mWebItemDest;
        private static string mListItemDest;
        private static string mFolderDest;
        private static string mListItemDDest;
        private static string mListIDest;
        private static string mdesPath = null;
        /// <summary>
        /// siteName, webName, listName and folderName start as empty strings rather than null,
        /// unlike the destination paths above, so string operations on them are safe before
        /// assignment.
        /// </summary>
        private static string siteName = "";
        private static string webName = "";
        private static string listName = "";
        private static string folderName = "";
        /// <summary>
        /// StringBuilder for conflict paths with no initializer; it is null until created.
        /// </summary>
        private static StringBuilder mConflictsPath;
        private static string mSPath = null;
        private static Ralmeno.AgentSP2007.ContentManagerTracer tracer;

        /// <summary>
        /// Static running total starting at 0, shared by all code in the process that touches it.
        /// </summary>
        private static long mCurrentSendSize = 0;

        /// <summary>
        /// Starts as string.Empty, so comparisons against it work before any value is stored.
        /// </summary>
        private static string parentOriginName = string.Empty;
        /// <summary>
        /// Named OS mutex created unowned (false); its name is the last path segment of
        /// PathFormat.SplitLastLevel(AgentModule.LogDir), so any process that derives the same name
        /// opens the same mutex, and a wait is needed before the guarded section because creation
        /// does not take ownership.
        /// </summary>
        private static Mutex mMutex = new Mutex( false, Path.GetFileName( PathFormat.SplitLastLevel( AgentModule.LogDir ) ) );

        /// <summary>
        /// m_WriterConflict starts null and m_FlagForFirstTimeWriteConflict starts true, so the
        /// first conflict write can be told apart from later ones.
        /// </summary>
        private static StreamWriter m_WriterConflict = null;
        private static bool m_FlagForFirstTimeWriteConflict = true;

        /// <summary>
        /// SPSecurity.CodeToRunElevated is a parameterless delegate type, the kind passed to
        /// SPSecurity.RunWithElevatedPrivileges; c and d are null until assigned.
        /// </summary>
        private static Microsoft.SharePoint.SPSecurity.CodeToRunElevated c;

        private static Microsoft.SharePoint.SPSecurity.CodeToRunElevated d;

    }


    /// <summary>
    /// the constants for the action of restore item.
    /// </summary>
    struct RestoreAction
    {
        /// <summary>
        /// action to overwrite a object.
        /// </summary>
          public const string CONFLICTS_OVER_WRITE = "Overwrite";
        /// <summary>
        /// action to skip a object.
        /// </summary>
        public const string CONFLICTS_SKIP = "Skip";
        /// <summary>
        /// action to append a object.
        /// </summary>
        public const string CONFLICTS_APPEND = "Append";
        /// <summary>
        /// the action to restore a object while not conflicting with any object
        /// in destination.
        /// </summary>
        public const string NO_CONFLICTS = "No conflicts";
    }


    /// <summary>
    /// Per-instance state for driving a restore; unlike ContentManagerItemRestoreMain its fields
    /// are instance fields, so separate controllers do not share progress or failure lists.
    /// </summary>
    [AveVersion("$Revision: 103704 $")]
    public class RestoreController
    {
        /// <summary>
        /// Log file named with the RestoreController prefix and the same task and process ID
        /// pattern as the other classes.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(
                            AgentModule.LogDir + "\\RestoreController." + AgentModule.TaskID + "." + AgentModule.ProcessID + ".log",
                            "RestoreController", AgentModule.Log.Level, AgentModule.Log.IsCompress, AgentModule.Log.RemainDays );

        /// <summary>
        /// Starts null, so the controller has no configuration until one is assigned.
        /// </summary>
        private RestoreConfig mConfig = null;

        /// <summary>
        /// Private object created at construction, used only as a lock target; because it is not
        /// exposed, outside code cannot lock on it.
        /// </summary>
        private object progressLock = new object();
        private ContentManagerFileHandler mFileHandler;
        private CommonFunc.BackupAndRestoreType mJobType;
        /// <summary>
        /// List of failure entries with no initializer; it stays null until a list is created.
        /// </summary>
        private List<string> mRestoreFailedList;
        /// <summary>
        /// SqlCommand from System.Data.SqlClient; it is null until assigned.
        /// </summary>
        private SqlCommand mCmd;
        private ContentManagerReport mReport;
        /// <summary>
        /// mLastProgress and intProgress are separate ints, both starting at 0, and strDetail
        /// starts as null.
        /// </summary>
        private int mLastProgress;
        private int intProgress;
        private string strDetail;

    }

}
