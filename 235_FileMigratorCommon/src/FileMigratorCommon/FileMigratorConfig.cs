/*
 * Holds the settings of one migration run in private fields exposed through properties. These
 * cover plan and job names and folders, agent and server endpoints, destination hosts, language
 * IDs, license size, the overwrite option, work databases, string flags and a stop request. Most
 * properties are get-only, so only code inside this class can change those values. PlanLevel,
 * ModeType, ListTemplate, WrkDB, IncrementalWrkDB, ExcelUtility, CusOption, ExcelType and
 * TopFolderURL also have public setters. IsStop is the only member that synchronizes: it takes
 * threadLock on every read and write.
 */
using System.Collections;
using Ralmeno.Common;
using System.IO.Compression;
using Ralmeno.AgentFileMigrator;
using System.Runtime.CompilerServices;
namespace FileMigratorCommon
{
    public class FileMigratorConfig
    {
        /// <summary>
        /// Static, so one EvtaBex reference is shared by every FileMigratorConfig in the
        /// application domain.
        /// </summary>
        private static EvtaBex mLog;

        /// <summary>
        /// Static field of this class's own type, so it holds one shared FileMigratorConfig
        /// reference per application domain, separate from whichever instance is in hand.
        /// </summary>
        private static FileMigratorConfig mConfig;

        /// <summary>
        /// Public mutable field outside the property pattern used elsewhere here. Any caller can
        /// replace the table or change its entries, and every holder of this config sees the
        /// change.
        /// </summary>
        public Hashtable mFileNetShares;
        private string mPlanName;
        public string PlanName
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPlanName; }
        }

        private string mJobId;
        public string JobId
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mJobId; }
        }

        private string mJobDir;
        public string JobDir
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mJobDir; }
        }

        private string mPlanDir;
        public string PlanDir
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPlanDir; }
        }

        private string mContentXmlPath;
        public string ContentXmlPath
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mContentXmlPath; }
        }

        private string mContentWrkPath;
        public string ContentWrkPath
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mContentWrkPath; }
        }

        private string mAgentHost;
        public string AgentHost
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mAgentHost; }
        }

        /// <summary>
        /// Ports are plain ints with no range check here. AgentPort, ServerPort and
        /// CurrentDestAgentHostPort read 0 until the class assigns them.
        /// </summary>
        private int mAgentPort;
        public int AgentPort
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mAgentPort; }
        }

        private string mRootDir;
        public string RootDir
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mRootDir; }
        }

        private string mFileGlobalSecurity;
        public string FileGlobalSecurity
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mFileGlobalSecurity; }

        }

        private string mGlobalSecurity;
        public string GlobalSecurity
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mGlobalSecurity; }

        }

        private string mServerHost;
        public string ServerHost
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mServerHost; }
        }

        private int mServerPort;
        public int ServerPort
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mServerPort; }
        }

        /// <summary>
        /// One of the few properties with a public setter, so code outside the class can change the
        /// plan level at any time.
        /// </summary>
        private int mPlanLevel;
        public int PlanLevel
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPlanLevel; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { mPlanLevel = value; }
        }

        private int mAgentType;
        public int AgentType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mAgentType; }
        }

        /// <summary>
        /// The getter hands out the ArrayList itself, not a copy. A caller that adds or removes
        /// hosts changes the config's list, but DestNum and DestCurrentIndex are separate int
        /// fields that such a change does not update.
        /// </summary>
        private ArrayList mDestHosts;
        public ArrayList DestHosts
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mDestHosts; }
        }
        private int mDestNum;
        public int DestNum
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mDestNum; }
        }

        private int mDestCurrentIndex;
        public int DestCurrentIndex
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mDestCurrentIndex; }
        }

        private bool mRunWithElevatedPrivileges;

        public bool RunWithElevatedPrivileges
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mRunWithElevatedPrivileges; }
        }

        private string mCurrentDestAgentHostName;
        public string CurrentDestAgentHostName
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mCurrentDestAgentHostName; }
        }

        private int mCurrentDestAgentHostPort;
        public int CurrentDestAgentHostPort
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mCurrentDestAgentHostPort; }
        }

        /// <summary>
        /// DestLanguageID is uint but SourceLanguageID is int, so comparing the two, or matching
        /// them against LanguageType, needs a cast. A value such as 1033 fits both.
        /// </summary>
        private uint mDestLanguageID;
        public uint DestLanguageID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mDestLanguageID; }
        }

        private int mSourceLanguageID;
        public int SourceLanguageID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mSourceLanguageID; }
        }

        private long mLicenseSize;
        public long LicenseSize
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mLicenseSize; }
        }

        /// <summary>
        /// No accessor exposes this AveCrypto; only code inside the class can use it.
        /// </summary>
        private AveCrypto mCrypto;

        /// <summary>
        /// Until assigned, this enum field holds 0, which is MigrateOption.NoOverWrite, so an unset
        /// option reads as no overwrite.
        /// </summary>
        private MigrateOption mOption;
        public MigrateOption Option
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mOption; }
        }

        private string mModeType;
        public string ModeType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mModeType; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { mModeType = value; }
        }

        private string mListTemplate;
        public string ListTemplate
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mListTemplate; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { mListTemplate = value; }
        }

        /// <summary>
        /// WrkDB and IncrementalWrkDB both have public setters, and the config stores only the
        /// reference. A caller that swaps in another SqliteDB therefore affects every later reader.
        /// </summary>
        private SqliteDB mWrkDB;
        public SqliteDB WrkDB
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mWrkDB; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.mWrkDB = value; }
        }

        private SqliteDB mIncrementalWrkDB;
        private ExcelUtility mExcelUtility;
        public ExcelUtility ExcelUtility
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mExcelUtility; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.mExcelUtility = value; }
        }

        /// <summary>
        /// FinishTimePath exposes this read-only further down, while mIncrementalWrkDBPath has no
        /// accessor.
        /// </summary>
        private string mFinishTimePath;
        private string mIncrementalWrkDBPath;

        private bool mIncrementalMode;
        private string mDBName;
        /// <summary>
        /// IsFailResumeMode, IsTest, NoCreateTopFolder and IsMergeMode are strings rather than
        /// bools. Callers must compare text and allow for null, which is each field's default.
        /// </summary>
        private string mIsFailResumeMode;
        public string IsFailResumeMode
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mIsFailResumeMode; }
        }
        private string mIsTest;
        public string IsTest
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mIsTest; }
        }
        private string mNoCreateTopFolder;
        public string NoCreateTopFolder
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mNoCreateTopFolder; }
        }

        private string dataSourceType;
        
        /// <summary>
        /// Starts at 0, which is neither ExcelType.Windows2008 (1) nor ExcelType.Nomal (2), until
        /// the ExcelType setter assigns it.
        /// </summary>
        private ExcelType mExcelType;

        
        private string mIsMergeMode;
        

        private string mTopFolderURL;

        private string[] mUnPermitEndString;
        private string mDestAgentType;
        public SqliteDB IncrementalWrkDB
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mIncrementalWrkDB; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.mIncrementalWrkDB = value; }
        }

        private CustomerOption mCusOption;
        public CustomerOption CusOption
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mCusOption; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { mCusOption = value; }
        }

        public string DestAgentType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mDestAgentType; }
        }

        public string DBName
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mDBName; }
        }

        /// <summary>
        /// As a struct field it always holds a FileNetShare value whose five strings start null,
        /// and it is stored apart from the copy inside CusOption.
        /// </summary>
        private FileNetShare mFileNetShare;


        public string FinishTimePath
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mFinishTimePath; }
        }

        public bool IncrementalMode
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mIncrementalMode; }
        }

        public ExcelType ExcelType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mExcelType; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.mExcelType = value; }
        }

        public string IsMergeMode            
        { [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mIsMergeMode; } }

        public string TopFolderURL
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mTopFolderURL; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.mTopFolderURL = value; }
        }

        /// <summary>
        /// Returns the array itself, so writing an element changes the array this config holds.
        /// </summary>
        public string[] UnPermitEndString
        { [MethodImplAttribute(MethodImplOptions.NoInlining)] get { return this.mUnPermitEndString; } }

        /// <summary>
        /// Lock object used only by IsStop; no other member in this class takes it.
        /// </summary>
        private object threadLock;
        private bool mIsStop;
        public bool IsStop
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // The getter reads inside the same lock the setter uses, so a stop set on one
                // thread is visible to a reader on another thread at its next call.
                bool ret = false;
                lock (threadLock)
                {
                    ret = this.mIsStop;
                }
                return ret;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { lock (threadLock) { this.mIsStop = value; } }
        }

        public string DataSourceType
        { [MethodImplAttribute(MethodImplOptions.NoInlining)] get { return this.dataSourceType; } }
    }
}
