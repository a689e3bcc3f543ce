/*
 * Holds the settings for one backup, archive or audit job as public fields: plan, job and
 * parent-job ids with their folders, content XML paths, and agent and server endpoints. Further
 * fields cover archive filters and media ports, audit scopes, filters and counters, and
 * per-web-application tallies. The path and host strings start empty, the filter lists and
 * hashtables start as empty collections, and several dictionaries and strings start null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Collections;
using System.Reflection;
using Ralmeno.AgentFramework.Common;
using Ralmeno.Common;
using Ralmeno.WebUtilities;


namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 121293 $")]
    public class ComArchBackupConfig
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        public bool mNeedColumn = false;
        public Hashtable mListAppendColumn = new Hashtable();
        public String mAgentType;

        /// <summary>
        /// These path and id strings start as string.Empty rather than null, so they can be
        /// concatenated or compared before configuration without a null check.
        /// </summary>
        public string RootDir = string.Empty;
        public string PlanId = string.Empty;
        public string PlanDir = string.Empty;
        public string JobId = string.Empty;
        public string JobDir = string.Empty;
        public string ParentJobId = string.Empty;
        public string ParentJobDir = string.Empty;
        public string ContentXmlPath = string.Empty;
        public string ContentWrkPath = string.Empty;
        public string AgentHost = string.Empty;
        public int AgentPort = 0;
        public string ServerHost = string.Empty;
        public int ServerPort = 0;
        public int TimeOut = 600;
        public bool RunWithElevatedPrivileges = false;

        //audit config
        public bool mEnableAudit = false;
        public bool mEnableArchive = false;
        public string mFarmName = string.Empty;
        public string mPlanType = string.Empty;
        public string mPlanName = string.Empty;
        public bool mSingleInstance = false;

        public int mIncreasedProgress = 0;
        public string mComplianceConfigFile = string.Empty;

        /// <summary>
        /// The literal "\\" is one backslash, so the set has ten characters, each of which has a
        /// special meaning in .NET regular expressions.
        /// </summary>
        private const string SpecialChars = ".$^{[(|)+\\";
        private int mArchiveLevel = 0;
        public bool mArchiveIsFullBackup = false;
        public XmlElement mArchiveLogicalDriveInfo = null;
        public bool mArchiveResume = false;
        public int mArchiveDataMode = 0;
        
        /// <summary>
        /// The archive filters are ArrayLists created empty, so they can be enumerated without a
        /// null check, and an empty list holds no patterns.
        /// </summary>
        public ArrayList mArchiveDocumentIncludeFilter = new ArrayList();
        public ArrayList mArchiveFolderIncludeFilter = new ArrayList();
        public ArrayList mArchiveDocumentExcludeFilter = new ArrayList();
        public ArrayList mArchiveFolderExcludeFilter = new ArrayList();

        public ArrayList mArchiverContentTypeIncludeFilter = new ArrayList();
        public ArrayList mArchiverContentTypeExcludeFilter = new ArrayList();
        public ArrayList mArchiveCreatedByUserFilter = new ArrayList();
        public ArrayList mArchiveModifiedByUserFilter = new ArrayList();
             
        private bool mIsArchiveFolderFilterCaseSensitive = false;
        private bool mIsArchiveFileFilterCaseSensitive = false;
        private bool mIsArchiverContentTypeCaseSensitive = false;

        public string mArchiveMediaHost = string.Empty;
        public int mArchiveMediaDataPort = 0;
        public int mArchiveMediaControlPort = 0;

        public string mCurrentSendingSiteUrl = string.Empty;
        /// <summary>
        /// These audit tallies are longs starting at 0, so they can count past int.MaxValue
        /// (2,147,483,647).
        /// </summary>
        public long mAuditSuccessfullCount;
        public long mAuditFailedCount;
        public long mAuditFilteredCount;

        public  bool mAuditNeedTranslateEvent = false;
        public  bool mAuditShouldLimitEventSize = false;
        public  int  mAuditEventDataSize = 0;

        public string mAuditApplyRuleCurrentSiteUrl = null;
        public string mAuditApplyRuleCurrentWebUrl = null;

        /// <summary>
        /// There is one FilterMode per scope and they are separate objects, but
        /// FilterMode.mCaseSensitive is static, so all three share one case setting.
        /// </summary>
        public FilterMode mAuditSiteFilterMode = new FilterMode();
        public FilterMode mAuditSubSiteFilterMode = new FilterMode();
        public FilterMode mAuditListFilterMode = new FilterMode();

        public List<AuditNode> mAuditSiteList = new List<AuditNode>();
        public List<AuditNode> mAuditSubSiteList = new List<AuditNode>();
        public List<AuditNode> mAuditListList = new List<AuditNode>();
        public bool mAuditTrickleDown;
        public int mAuditActions;
        public bool mAuditApplyRuleSite;
        public bool mAuditApplyRuleSubSite;
        public bool mAuditApplyRuleList;
        public bool mAuditSiteDeletion;

        /// <summary>
        /// Hashtable keys and values are untyped objects, so reads need casts, and a missing key
        /// yields null rather than an exception.
        /// </summary>
        public Hashtable mAuditSiteAndConnnectionString = new Hashtable();

        public List<String> mAuditUserExclusionList = new List<string>();
        public List<String> mAuditUserInclusionList = new List<string>();

        List<string> mAuditorWebAppURL = new List<string>();
        /// <summary>
        /// Unlike the Hashtable above, this Dictionary's indexer throws KeyNotFoundException for a
        /// missing key, so lookups need TryGetValue or ContainsKey.
        /// </summary>
        public Dictionary<string, string> mAuditorConnStrWebAppURL = new Dictionary<string, string>();

        /// <summary>
        /// Read as an ApplyAuditRuleOption, the default 2 is Append; mAuditKeepDays defaults to 90.
        /// </summary>
        public int mAuditApplyRuleOption = 2;
        public int mAuditKeepDays = 90;
        public String mAuditApplyRule;
        public String mAuditFetchData;
        public bool mAuditIsFilterMode = false;

        private long mState = 0L;
        public bool mAnalyzeIIS = false;
        public bool mAuditFetchDeletedData = false;
        /// <summary>
        /// These list and dictionary fields start null, unlike the collections above, so each must
        /// be created before use or a NullReferenceException follows.
        /// </summary>
        public List<string> mAuditFetchDelWebApp = null;
        public Dictionary<string, long> mAuditSPSucessCount = null;
        public Dictionary<string, long> mAuditSPFailedCount = null;
        public Dictionary<string, long> mAuditSPFilteredCount = null;
        public Dictionary<string, long> mAuditIISSucessCount = null;
        public Dictionary<string, long> mAuditIISFailedCount = null;
        public Dictionary<string, long> mAuditIISFilteredCount = null;
        public Dictionary<string, long> mAuditSPDeletedCount = null;
        /// <summary>
        /// Left at default(DateTime), which is DateTime.MinValue, until set; mAuditingSites
        /// likewise starts null.
        /// </summary>
        public DateTime mAuditCurrentItemTime;
        public List<string> mAuditingSites;

        public XmlElement mLogicalDriveInfo = null;

        public string mAuditorServerHost = String.Empty;
        public int mAuditorServerPort = 0;

        public List<String> mAuditFolderExcludeFilter = new List<string>();
        public List<String> mAuditDocumentExcludeFilter = new List<string>();
        public List<String> mAuditFolderIncludeFilter = new List<string>();
        public List<String> mAuditDocumentIncludeFilter = new List<string>();

        public List<String> mAuditListIncludeFilter = new List<string>();
        public List<String> mAuditListExcludeFilter = new List<string>();

        public List<String> mAuditUrlExclusionList = new List<string>();
        public List<String> mAuditUrlInclusionList = new List<string>();

        private bool mFlag;

        public bool mIsAuditFolderFilterCaseSensitive = false;
        public bool mIsAuditFileFilterCaseSensitive = false;
        public bool mIsAuditListFilterCaseSensitive = false;
        public bool mIsAuditUrlFilterCaseSensitive = false;
        public bool mAuditIsResume = false;
        public long mAuditSendingSuccessCount = 0;
        public long mAuditSendingFailureCount = 0;
        /// <summary>
        /// mAuditSendCount starts at -1 while the success and failure counts start at 0, so -1 can
        /// be told apart from any count reached by adding from zero.
        /// </summary>
        public long mAuditSendCount = -1;
        
        private string mChosenSiteUrl;
        public int mAuditStoreType = 0;

        /// <summary>
        /// Both service flags default to false and AuditLoadBalanceDBFile to null.
        /// </summary>
        public bool IsAuditServiceOn = false;

        public bool IsOnlyIISLog = false;

        public string AuditLoadBalanceDBFile = null;
    }
}
