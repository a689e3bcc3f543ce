/*
 * Holds the settings for one migration job and exposes them through properties: plan and job
 * identity, agent and server endpoints, destination hosts, language IDs, working databases and
 * mode flags. Nearly every property reads and writes the static mConfig instance rather than the
 * object it is called on, so all instances see one shared configuration. When mConfig is null the
 * getters return fixed defaults, but the setters still dereference mConfig and throw
 * NullReferenceException, so mConfig must be assigned before any setter runs. CusOption and
 * DestAgentType always use the current instance, and IsStop falls back to it when mConfig is null.
 */
using System.Collections;
using Microsoft.Win32;
using CommonUtility;
using Ralmeno.Common;
using Ralmeno.AgentFileMigrator;
using Microsoft.Office.Interop.Excel;

namespace DocAveFileMigratorCommon
{
    /// <summary>
    /// This Class express config file paths
    /// </summary>
    public class FileMigratorConfig
    {
        #region fields
        
        private static EvtaBex mLog;
        /// <summary>
        /// The shared instance behind almost every accessor. While it is null, each mConfig-based
        /// getter returns its default.
        /// </summary>
        private static FileMigratorConfig mConfig;

        /// <summary>
        /// A public table of network shares, reached directly rather than through mConfig, so each
        /// instance has its own.
        /// </summary>
        public Hashtable mFileNetShares = new Hashtable();

        private string mPlanName;
        private string mJobId;
        private string mJobDir;
        private string mPlanDir;
        private string mContentXmlPath;
        private string mContentWrkPath;
        private string mAgentHost;
        private int mAgentPort;
        private string mRootDir;
        private string mFileGlobalSecurity;
        private string mGlobalSecurity;
        private string mServerHost;
        private int mServerPort;
        private int mPlanLevel;
        private int mAgentType;

        /// <summary>
        /// Destination host list, with its count in mDestNum and a current index that starts at 0.
        /// The DestHosts getter returns this same ArrayList, not a copy, so callers can change it.
        /// </summary>
        private ArrayList mDestHosts = new ArrayList();
        private int mDestNum;
        private int mDestCurrentIndex = 0;

        private bool mRunWithElevatedPrivileges;
        private string mCurrentDestAgentHostName;
        private int mCurrentDestAgentHostPort;
        /// <summary>
        /// Both language IDs start at 0, the same value their getters give when mConfig is null.
        /// </summary>
        private uint mDestLanguageID = 0;
        private int mSourceLanguageID = 0;
        private long mLicenseSize;
        private AveCrypto mCrypto = new AveCrypto();
        /// <summary>
        /// Left unset, this holds the enum's first member, NoOverWrite, while the Option getter
        /// reports OverWriter when mConfig is null.
        /// </summary>
        private MigrateOption mOption;

        private string mModeType = "";
        private string mListTemplate = "";

        private SqliteDB mWrkDB;
        private SqliteDB mIncrementalWrkDB;
        private ExcelUtility mExcelUtility; 

        private string mFinishTimePath;
        private string mIncrementalWrkDBPath;
        private bool mIncrementalMode = false;
        private string mDBName;
        /// <summary>
        /// The mode flags are kept as strings, and their getters fall back to "", "0" or null when
        /// mConfig is null, so callers compare text rather than test a bool.
        /// </summary>
        private string mIsFailResumeMode = "";
        private string mIsTest = "";
        private string mNoCreateTopFolder = "";
        private string dataSourceType;
        /// <summary>
        /// Left unassigned, this is 0, which matches neither named ExcelType member; the getter
        /// reports Windows2008 only when mConfig is null.
        /// </summary>
        private ExcelType mExcelType;
        private string   mIsMergeMode = "";
        private string   mTopFolderURL;

        private string[] mUnPermitEndString;

        private string mDestAgentType;

        private CustomerOption mCusOption = new CustomerOption();
        private FileNetShare mFileNetShare = new FileNetShare();

        private object threadLock = new object();

        /// <summary>
        /// Stop flag. IsStop reads and writes it through mConfig when mConfig exists, and through
        /// the current instance otherwise.
        /// </summary>
        private bool mIsStop = false;

        #endregion

        #region Accessor

        /// <summary>
        /// Reads and writes this instance's own field, not mConfig's, so options set on one
        /// instance do not show through another.
        /// </summary>
        public CustomerOption CusOption
        {
            get
            {
                return mCusOption;
            }
            set
            {
                mCusOption = value;
            }
        }
        public string DestAgentType
        {
            get { return mDestAgentType; }
        }
        public string ListTemplate
        {
            get { return (mConfig == null) ? null : mConfig.mListTemplate; }
            // Both arms of the conditional yield mConfig, so with mConfig null this assignment
            // throws NullReferenceException. The same pattern recurs in every setter below except
            // IsStop.
            set { ((mConfig == null) ? mConfig : mConfig).mListTemplate = value; }
        }        
        public string ModeType
        {
            get { return (mConfig == null) ? null : mConfig.mModeType; }
            set { (mConfig == null ? mConfig : mConfig).mModeType = value; }
        }        
        /// <summary>
        /// The Windows2008 default applies only when mConfig is null. An existing mConfig whose
        /// field was never set returns 0 instead.
        /// </summary>
        public ExcelType ExcelType
        {
            get { return (mConfig == null) ? ExcelType.Windows2008 : mConfig.mExcelType; }
            set { (mConfig == null ? mConfig : mConfig).mExcelType = value; }
        }
        public ExcelUtility ExcelUtility
        {
            get { return (mConfig == null) ? null : mConfig.mExcelUtility; }
            set { (mConfig == null ? mConfig : mConfig).mExcelUtility = value; }
        }        
        public uint DestLanguageID
        {
            get { return (mConfig == null) ? 0 : mConfig.mDestLanguageID; }
        }       
        public int SourceLanguageID
        {
            get { return (mConfig == null) ? 0 : mConfig.mSourceLanguageID; }
        }
        public string NoCreateTopFolder
        {
            // Defaults to "0" without a configuration, as IsMergeMode and FileGlobalSecurity do,
            // whereas IsTest returns null and IsFailResumeMode returns an empty string.
            get { return (mConfig == null) ? "0" : mConfig.mNoCreateTopFolder; }
        }
        public string IsTest
        {
            get { return (mConfig == null) ? null : mConfig.mIsTest; }
        }        
        public SqliteDB WrkDB
        {
            get { return (mConfig == null) ? null : mConfig.mWrkDB; }
            set { (mConfig == null ? mConfig : mConfig).mWrkDB = value; }
        }
        public string IsFailResumeMode
        {
            get { return (mConfig == null) ? "" : mConfig.mIsFailResumeMode; }
        }
        public string IsMergeMode
        {
            get { return (mConfig == null) ? "0" : mConfig.mIsMergeMode; }
        }        
        public string TopFolderURL
        {
            get { return (mConfig == null) ? null : mConfig.mTopFolderURL; }
            set { (mConfig == null ? mConfig : mConfig).mTopFolderURL = value; }
        }        
        public SqliteDB IncrementalWrkDB
        {
            get { return (mConfig == null) ? null : mConfig.mIncrementalWrkDB; }
            set { (mConfig == null ? mConfig : mConfig).mIncrementalWrkDB = value; }
        }        
        public string DBName
        {
            // Without a configuration, the database name defaults to
            // FileMigratorConstant.WRKDBNAME rather than null.
            get { return (mConfig == null) ? FileMigratorConstant.WRKDBNAME : mConfig.mDBName; }
        }        
        public string FinishTimePath
        {
            get { return (mConfig == null) ? null : mConfig.mFinishTimePath; }
        }        
        public bool IncrementalMode
        {
            get { return (mConfig == null) ? false : mConfig.mIncrementalMode; }
        }
        public string CurrentDestAgentHostName
        {
            get { return (mConfig == null) ? null : mConfig.mCurrentDestAgentHostName; }
        }
        public int CurrentDestAgentHostPort
        {
            get { return (mConfig == null) ? 0 : mConfig.mCurrentDestAgentHostPort; }
        }

        public int DestCurrentIndex
        {
            get { return (mConfig == null) ? 0 : mConfig.mDestCurrentIndex; }
        }
        public ArrayList DestHosts
        {
            get { return (mConfig == null) ? null : mConfig.mDestHosts; }
        }
        public string ServerHost
        {
            get { return (mConfig == null) ? null : mConfig.mServerHost; }
        }
        public int DestNum
        {
            get { return (mConfig == null) ? 0 : mConfig.mDestNum; }
        }
        public int ServerPort
        {
            get { return (mConfig == null) ? 0 : mConfig.mServerPort; }
        }
        public string AgentHost
        {
            get { return (mConfig == null) ? null : mConfig.mAgentHost; }
        }
        public int AgentPort
        {
            get { return (mConfig == null) ? 0 : mConfig.mAgentPort; }
        }
        public int AgentType
        {
            get { return (mConfig == null) ? 0 : mConfig.mAgentType; }
        }
        public string PlanDir
        {
            get { return (mConfig == null) ? null : mConfig.mPlanDir; }
        }
        public string JobDir
        {
            get { return (mConfig == null) ? null : mConfig.mJobDir; }
        }
        public string PlanName
        {
            get { return (mConfig == null) ? null : mConfig.mPlanName; }
        }
        public string JobId
        {
            get { return (mConfig == null) ? null : mConfig.mJobId; }
        }
        public string ContentXmlPath
        {
            get { return (mConfig == null) ? null : mConfig.mContentXmlPath; }
        }
        public string ContentWrkPath
        {
            get { return (mConfig == null) ? null : mConfig.mContentWrkPath; }
        }
        public string RootDir
        {
            get { return (mConfig == null) ? null : mConfig.mRootDir; }
        }
        public int PlanLevel
        {
            get { return (mConfig == null) ? 0 : mConfig.mPlanLevel; }
            set { (mConfig == null ? mConfig : mConfig).mPlanLevel = value; }
        }        
        public bool RunWithElevatedPrivileges
        {
            get { return (mConfig == null) ? false : mConfig.mRunWithElevatedPrivileges; }
        }        
        public long LicenseSize
        {
            get { return (mConfig == null) ? 0 : mConfig.mLicenseSize; }
        }
        public string GlobalSecurity
        {
            get { return (mConfig == null) ? null : mConfig.mGlobalSecurity; }
        }
        public string FileGlobalSecurity
        {
            get { return (mConfig == null) ? "0" : mConfig.mFileGlobalSecurity; }
        }
        public string[] UnPermitEndString
        {
            get { return (mConfig == null) ? null : mConfig.mUnPermitEndString; }
        }
        /// <summary>
        /// Unlike the other properties, this one works with no shared configuration: both the
        /// getter and the setter then use the current instance's mIsStop.
        /// </summary>
        public bool IsStop
        {
            get { return (mConfig == null) ? mIsStop : mConfig.mIsStop; }
            // When mConfig is set, this writes mConfig's flag even when called on another
            // instance, so setting it anywhere is seen by every reader that goes through mConfig.
            set { (mConfig == null ? this : mConfig).mIsStop = value; }
        }
        public MigrateOption Option
        {
            // OverWriter is the fallback only when there is no configuration; the unset mOption
            // field holds NoOverWrite.
            get { return (mConfig == null) ? MigrateOption.OverWriter : mConfig.mOption; }
        }
        public string DataSourceType
        {
            get { return (mConfig == null) ? null : mConfig.dataSourceType; }
        }

        #endregion
    }
}
