/*
 * Declares the agent's state holders and enums. There is a file-sender response worker that takes
 * a plan identifier and an indexer at construction and starts in the NotStarted state. There are
 * also a text processor with a string stack and level counters, and records for web tree nodes,
 * log-analysis items, IIS log directories and settings, content database lookups and deleted
 * sites. The only code that runs here is the field initialisers and the receiver's constructor.
 */
using System;
using System.Collections.Generic;
using Ralmeno.FileTransfer;
using Ralmeno.Common;
using System.Collections;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 103707 $")]
    public class ComArchBackupConfirmReceiver : IFileSenderResponseWorker
    {
        static EvtaBex mLog = new EvtaBex();
        /// <summary>
        /// Every new receiver begins as NotStarted, the enum's first value.
        /// </summary>
        private FileHeaderConfirmReceiverStatus Status = FileHeaderConfirmReceiverStatus.NotStarted;
        private String PlanId ;
        ConfrimIndexerUtility Indexer;

        /// <summary>
        /// Both arguments are stored exactly as passed, with no null check.
        /// </summary>
        public ComArchBackupConfirmReceiver(String argsPlanId, ConfrimIndexerUtility argsUtility)
        {
            this.PlanId = argsPlanId;
            Indexer = argsUtility;
        }
    }

    class TxtProcessor
    {
        public Stack<String> mStack = new Stack<string>();
        private string mEnableArchive;
        private string mCheckNum;
        private int mCurLevel;
        private string mPlanDir;
        /// <summary>
        /// Starts at -1 while mCurLevel defaults to 0, so the two differ until one is assigned.
        /// </summary>
        private int mLastLevel = -1;        
    }

    class WebTreeNode
    {
        public string name;

        public int auditFlag;

        /// <summary>
        /// Holds Guid.Empty until set.
        /// </summary>
        public Guid id;
    }

    public enum FileHeaderConfirmReceiverStatus
    {
        NotStarted,
        Running,
        Stopped
    }

    class ItemOfLogAnalyse
    {
        /// <summary>
        /// Static, so one logger instance is shared by every instance of this class.
        /// </summary>
        public static EvtaBex mLog = new EvtaBex();
        private List<string> webAppUrlList;
        private List<string> resultSiteUrlList;
        private ArrayList analyseResult;
        private List<IISInfoOfSite> iisInfoOfSitesList;
        private WebServerTypes webServerType;
        private ArrayList colligationAnalyseResult;
        /// <summary>
        /// Static counter shared across all instances, not kept per item.
        /// </summary>
        private static int itemInfoCount;
    }

    public class IISLogWorker
    {
        static EvtaBex mLog = new EvtaBex();
        string iisLogDir;
        public List<LogDirInfo> logFilesDirs = new List<LogDirInfo>();
        List<String> webApps;
        private ComArchBackupConfig mConfig;
        public DateTime mStartTime;
        public DateTime mEndTime;
        public Hashtable mTotalIISColumn = new Hashtable();
        /// <summary>
        /// Defaults to 7 unless changed.
        /// </summary>
        public int mIISVersion = 7;
        public List<string> mIISLogSiteURL = new List<string>();
        /// <summary>
        /// Hashtable is untyped, so keys and values can be any object and need casting on read.
        /// </summary>
        public Hashtable mHostAddress = new Hashtable();
    }

    public class LogDirInfo
    {
        public string folderUrl;
        public string folderName;
        public string webAppUrl;
        public LogFilePeriod LogFilePeriodType;
        public int LogFileTruncateSize;
        public bool LogFileLocaltimeRollover;
        public int PreferredInstanceId; //site id in IIS
    }

    public enum LogFilePeriod
    {
        Hourly,
        Daily,
        Weekly,
        Monthly,
        UnlimitedFileSize,
        WhenFileSizeReaches
    }

    public class ContentDBNode
    {
        public string WebAppURL;
        public string ConnectionString;
        /// <summary>
        /// These dictionaries use the default string comparer, so URL and id keys are
        /// case-sensitive.
        /// </summary>
        public Dictionary<string, string> SiteURLSiteID = new Dictionary<string, string>();
        public Dictionary<string, DateTime> SiteIDStartTime = new Dictionary<string, DateTime>();
        public Dictionary<string, DateTime> SiteIDEndTime = new Dictionary<string, DateTime>();
        public Dictionary<string, string> WebIdURL = new Dictionary<string, string>();
        public Dictionary<string, string> ListIdWebId = new Dictionary<string, string>();
        public Dictionary<string, string> SiteIDServerRelativeUrl = new Dictionary<string, string>();
        public Dictionary<string, Dictionary<string, string>> UserInfo = new Dictionary<string, Dictionary<string, string>>();
    }

    public enum WebServerTypes
    {
        /// <summary>
        /// Unknown is value 0, so a field of this type left unset, such as webServerType, reads as
        /// Unknown.
        /// </summary>
        Unknown,
        IIS5,
        IIS6,
        IIS7
    }

    class DeletedSiteInfo
    {
        public string WebAppUrl;
        public string ConnectionString;
        public Guid SiteId;
    }
}
