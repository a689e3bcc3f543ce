/*
 * Holds the settings and running counters for a plan job as plain fields, with no methods of its
 * own. The fields cover ids and directories for the root, plan, job and parent job, agent and
 * server endpoints, archive filters and media ports, and audit filters, counters and rule options.
 * Most fields are public and are read and written directly, so nothing here checks their values or
 * the order they are set in.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using System.Collections.Generic;
using System.Collections;
using Ralmeno.Common;



namespace Ralmeno.AgentSP2010
{
	[AveVersion("$Revision: 110929 $")]
	public class ComArchBackupConfig
	{
		/// <summary>
		/// Ten characters: . $ ^ { [ ( | ) + and one backslash, since the doubled backslash in a
		/// regular string literal is a single character.
		/// </summary>
		private const string SpecialChars = ".$^{[(|)+\\";
        /// <summary>
        /// Static, so one logger reference is shared by every instance of the class.
        /// </summary>
        private static EvtaBex mLog;

		public string mAgentType;
		public string RootDir;

		public string PlanId;
		public string PlanDir;

		public string JobId;
		public string JobDir;

		public string ParentJobId;
		public string ParentJobDir;

		public string ContentXmlPath;
		public string ContentWrkPath;
		public string AgentHost;
		public int AgentPort;
		public string ServerHost;
		public int ServerPort;
		public int TimeOut;
		public bool RunWithElevatedPrivileges;

		public bool mEnableAudit;
		public bool mEnableArchive;
		public string mFarmName;

		public string mPlanType;
		public string mPlanName;
		public bool mSingleInstance;
		public int mIncreasedProgress;
		public string mComplianceConfigFile;
		private int mArchiveLevel;

		//archive level
		public bool mArchiveIsFullBackup;
		/// <summary>
		/// Explicitly null until assigned, so readers must handle the case where no drive
		/// information was provided.
		/// </summary>
		public XmlElement mArchiveLogicalDriveInfo=null;
		//archive filter setting
		public bool mArchiveResume;
		public int mArchiveDataMode;
		//document filter
		public ArrayList mArchiveDocumentIncludeFilter;  
		public ArrayList mArchiveFolderIncludeFilter;        
		public ArrayList mArchiveDocumentExcludeFilter;       
		public ArrayList mArchiveFolderExcludeFilter;
		//contengt type fliter
		public ArrayList mArchiverContentTypeIncludeFilter;       
		public ArrayList mArchiverContentTypeExcludeFilter;
        public ArrayList mArchiveCreatedByUserFilter;
        public ArrayList mArchiveModifiedByUserFilter;
		//combine ability filter
		private bool mIsArchiveFolderFilterCaseSensitive;
		private bool mIsArchiveFileFilterCaseSensitive;
		
		private bool mIsArchiverContentTypeCaseSensitive;
		public string mArchiveMediaHost;
		public int mArchiveMediaDataPort;
		public int mArchiveMediaControlPort;

		public string mCurrentSendingSiteUrl;

		//audit variables
		public long mAuditSuccessfullCount;
		public long mAuditFailedCount;
		public bool mAuditNeedTranslateEvent;
		public bool mAuditShouldLimitEventSize;
		public int mAuditEventDataSize;
		public string mAuditApplyRuleCurrentSiteUrl;
		public string mAuditApplyRuleCurrentWebUrl;
		/// <summary>
		/// An unassigned enum field holds the FilterMode value whose underlying number is zero.
		/// </summary>
		public FilterMode mAuditSiteFilterMode;
		public FilterMode mAuditSubSiteFilterMode;
		public FilterMode mAuditListFilterMode;
		public List<AuditNode> mAuditSiteList;
		public List<AuditNode> mAuditSubSiteList;
		public List<AuditNode> mAuditListList;
		public bool mAuditTrickleDown;
		public int mAuditActions;
		public bool mAuditApplyRuleSite;
		public bool mAuditApplyRuleSubSite;
		public bool mAuditApplyRuleList;
		public bool mAuditSiteDeletion;

		/// <summary>
		/// Hashtable keys and values are untyped, so entries must be cast when read.
		/// </summary>
		public Hashtable mAuditSiteAndConnnectionString;

		public List<string> mAuditUserExclusionList;
		public List<string> mAuditUserInclusionList;

		public int mAuditApplyRuleOption;
		public int mAuditKeepDays;
		public string mAuditApplyRule;
		public string mAuditFetchData;
		public bool mAuditIsFilterMode;
		/// <summary>
		/// Defaults to DateTime.MinValue until set.
		/// </summary>
		public DateTime mAuditCurrentItemTime;
		public List<string> mAuditingSites;
        public XmlElement mLogicalDriveInfo = null;
        public string mAuditorServerHost;
        public int mAuditorServerPort;

        public List<string> mAuditFolderExcludeFilter;
        public List<string> mAuditDocumentExcludeFilter;
        public List<string> mAuditFolderIncludeFilter;
        public List<string> mAuditDocumentIncludeFilter;
        public List<string> mAuditListIncludeFilter;
        public List<string> mAuditListExcludeFilter;
        public List<string> mAuditUrlExclusionList;
        public List<string> mAuditUrlInclusionList;
        public bool mIsAuditFolderFilterCaseSensitive;
        public bool mIsAuditFileFilterCaseSensitive;
        public bool mIsAuditListFilterCaseSensitive;
        public bool mIsAuditUrlFilterCaseSensitive;

        public bool mAuditIsResume;
        public long mAuditSendingSuccessCount;
        public long mAuditSendingFailureCount;
        public long mAuditSendCount;
        public int mAuditStoreType;

        public bool IsAuditServiceOn;
        public bool mAnalyzeIIS;
        public bool IsOnlyIISLog;
        public AuditorTree tree;

        public string AuditLoadBalanceDBFile;
        /// <summary>
        /// Private fields with no initializer start at 0, false and null.
        /// </summary>
        private long mState;
        private bool mFlag;
        private string mChosenSiteUrl;
	}
}
