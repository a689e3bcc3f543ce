/*
 * Holds the state for one site collection during backup or restore: the SPSite, its Guid and URL,
 * the SQL connection, the members helper, the backup and restore streams, and job settings. Most
 * of the remaining fields are dictionaries and hashtables keyed by Guid. Several of them are named
 * as old-id to new-id pairs for webs, lists, workflows and web parts. Properties return these
 * tables by reference, so code that adds entries through a property changes the single copy held
 * here. SiteInfo is a nested data holder for the site's descriptive and profile values.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;
using Ralmeno.AVE;
using Ralmeno.AveConcurrentQueue;
using Ralmeno.ExternalModule.FBAIntegration;
using Ralmeno.AgentSP2007.WrapperHelperClass;
using Ralmeno.DocAve.FrameBasedAgent;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 117096 $")]
    public partial class AveSPSite : AveSPObject, IDisposable
    {
        #region Fields
        /// <summary>
        /// Public and writable by any caller; it reads false when nothing has assigned it.
        /// </summary>
        public bool IsWindowsAuthorityMode;
        private static EvtaBex mLog;
        private string mDatabaseConnectString;
        public SPSite mSite;
        private Guid mSiteId;
        private string mSiteUrl;
        private AveSPMembers mSPMembers;
        private AveSqlConnection mConn;
        private string mJobDir;
        private AveSPMySite mMySite;
        private StringBuilder mNavigationString;
        private BackupStream mSender;
        private RestoreStream mReceiver;
        /// <summary>
        /// mNavNodesCache is a public field and is also returned by NavNodesCache, so both routes
        /// reach the same dictionary.
        /// </summary>
        public Dictionary<Guid, string> mNavNodesCache;
        private Dictionary<Guid, string> mNavGlobalExclude;
        private Dictionary<Guid, string> mNavCurrentExclude;
        private Dictionary<Guid, Guid> mOldWebIdToNewWebId;
        private Dictionary<Guid, Guid> mOldListIdToNewListId;
        /// <summary>
        /// Keyed by a pair of an int and a Guid, so a lookup must build the same KeyValuePair; two
        /// keys match only when both parts are equal.
        /// </summary>
        private Dictionary<KeyValuePair<int, Guid>, Guid> mItemIdToListId;
        private Dictionary<Guid, Guid> mOldWorkflowTIdToNewWorkflowTId;
        private Dictionary<Guid, Guid> mWorkflowIdAndListId;
        /// <summary>
        /// A two-level map: the outer Guid selects an inner Guid-to-Guid dictionary, which must be
        /// created before entries can be added under a new outer key.
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, Guid>> mWorkflowInstanceIdToTaskItemGuid;
        private XmlDocument mSourceWebStructureDoc;
        private XmlDocument mDestinationWebStructureDoc;
        public XmlDocument mPrincipalInfo;
        private Dictionary<Guid, byte> mWebPartIdDic;
        public Hashtable mSiteHt;
        private Hashtable mWebHt;
        private ArrayList mTaskListId;
        private ArrayList mHistoryListId;
        private Hashtable quickLanchHT;
        private Dictionary<string, Guid> mWebPartGuidPair;
        private Dictionary<Guid, Guid> mNWorkflowIdToOWorkflowIdDic;
        /// <summary>
        /// Three levels deep: each outer Guid leads to an inner dictionary whose values pair a Guid
        /// with an int.
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, KeyValuePair<Guid, int>>> mOWorkflowIdToEventreceiverIdDic;
        private Dictionary<Guid, string> mWorkflowIdAndWebUrl;
        private ArrayList mNameList;
        private bool isIniNameList;
        private bool isNeedRestoreMysiteProfile;
        private string mUserProfileTempPath;
        private Dictionary<Guid, Hashtable> mNewHistListIdAndColName;
        public string mServerRelativeUrl;
        public string mSourceWebAppUrl;
        public string mDesWebAppUrl;
        public List<Guid> mRestoredWebId;
        public List<Guid> WebPartIds;
        /// <summary>
        /// A private static lock, shared by every AveSPSite instance in the process rather than
        /// held per site.
        /// </summary>
        private static object _SYNCADD = new object();
        /// <summary>
        /// Public, static and readonly, so any code can lock on this same object and the reference
        /// itself can never be replaced.
        /// </summary>
        public static readonly object ForWebChMetaInfoLock = new object();
        public FBALookup mFBALookup;
        public object mScopes;
        private bool mReadOnly;
        private bool mWriteLocked;
        private long mWebAppMaxUploadSize;
        public AveSPGlobalProperties mAveSPGlobalProperties;
        public int mSecondaryContactID;
        public ArrayList mArrForKpiRestore;
        public string mSourceUrl;
        public AveSPListIDMappingRestore mAveSPListIDMapping;
        private Hashtable mSourceToDestWebPart;
        private Hashtable mDocWithWebPart;
        public List<int> NoneActiveUser;
        public Hashtable DeletedUser;
        public Dictionary<Guid, Hashtable> mCachedWebMetaInfo;
        public Hashtable mBlockedExtensions;
        private Hashtable mHavePermissionUser;
        public ArrayList HaveMemberGroups;
        public bool mIsFirstTimeActiveFeature;
        private int oldSiteUrlLength;
        private int beginSiteLength;
        private int endSiteLength;
        /// <summary>
        /// These log and warning holders are static, so all AveSPSite instances share the same
        /// three objects.
        /// </summary>
        private static LogInfo mFirstLogInfo;
        private static LogInfo mSecondLogInfo;
        private static WarnInfo mWarnInfo;
        #endregion

        #region Properties
        public string JobDir
        {
            get { return mJobDir; }
        }

        public string DatabaseConnectString
        {
            get { return mDatabaseConnectString; }
        }

        public Hashtable DocWithWebPart
        {
            get { return mDocWithWebPart; }
        }

        public Hashtable SourceToDestWebPart
        {
            get { return mSourceToDestWebPart; }
        }

        /// <summary>
        /// Unlike most properties here, WebHt has a setter, so a caller can swap in a whole new
        /// table; anyone still holding the old table keeps the old contents.
        /// </summary>
        public Hashtable WebHt
        {
            get { return mWebHt; }
            set { mWebHt = value; }
        }

        public Dictionary<Guid, byte> WebPartIdDic
        {
            get { return mWebPartIdDic; }
        }

        /// <summary>
        /// Also settable; assigning a new dictionary drops every entry of the previous one from
        /// this site's view.
        /// </summary>
        public Dictionary<string, Guid> WebPartGuidPair
        {
            get { return mWebPartGuidPair; }
            set { mWebPartGuidPair = value; }
        }

        public Dictionary<Guid, Guid> NWorkflowIdToOWorkflowIdDic
        {
            get { return mNWorkflowIdToOWorkflowIdDic; }
        }

        public Dictionary<Guid, Dictionary<Guid, KeyValuePair<Guid, int>>> OWorkflowIdToEventreceiverIdDic
        {
            get { return mOWorkflowIdToEventreceiverIdDic; }
        }

        public Dictionary<Guid, Dictionary<Guid, Guid>> WorkflowInstanceIdToTaskItemGuid
        {
            get { return mWorkflowInstanceIdToTaskItemGuid; }
        }

        public Dictionary<Guid, Guid> WorkflowIdAndListId
        {
            get { return mWorkflowIdAndListId; }
        }

        public ArrayList TaskListId
        {
            get { return mTaskListId; }
        }

        public ArrayList HistoryListId
        {
            get { return mHistoryListId; }
        }

        public Dictionary<Guid, Guid> OldWorkflowTIdToNewWorkflowTId
        {
            get { return mOldWorkflowTIdToNewWorkflowTId; }
        }

        public Dictionary<KeyValuePair<int, Guid>, Guid> ItemIdToListId
        {
            get { return mItemIdToListId; }
        }

        public Dictionary<Guid, Guid> OldWebIdToNewWebId
        {
            get { return mOldWebIdToNewWebId; }
        }

        public Dictionary<Guid, Guid> OldListIdToNewListId
        {
            get { return mOldListIdToNewListId; }
        }

        public Dictionary<Guid, string> NavNodesCache
        {
            get { return mNavNodesCache; }
        }

        public Dictionary<Guid, string> NavGlobalExclude
        {
            get { return mNavGlobalExclude; }
        }

        public Dictionary<Guid, string> NavCurrentExclude
        {
            get { return mNavCurrentExclude; }
        }

        public BackupStream Sender
        {
            get { return mSender; }
        }

        public RestoreStream Receiver
        {
            get { return mReceiver; }
        }

        public AveSqlConnection Connection
        {
            get { return mConn; }
        }

        public AveSPMembers SPMembers
        {
            get { return mSPMembers; }
        }

        public Guid Id
        {
            get { return mSiteId; }
        }

        public SPSite SPSite
        {
            get { return mSite; }
        }

        public Dictionary<Guid, string> WorkflowIdAndWebUrl
        {
            get { return mWorkflowIdAndWebUrl; }
        }

        public Dictionary<Guid, Hashtable> NewHistListIdAndColName
        {
            get { return mNewHistListIdAndColName; }
        }

        public ArrayList NameList
        {
            get { return mNameList; }
        }

        /// <summary>
        /// Returns the stored site URL as it stands, with nothing appended; the list and web
        /// versions of FullPath build a path instead.
        /// </summary>
        public override string FullPath
        {
            get { return mSiteUrl; }
        }

        public long WebAppMaxUploadSize
        {
            get { return mWebAppMaxUploadSize; }
        }

        public Hashtable HavePermissionUser
        {
            get { return mHavePermissionUser; }
        }
        #endregion

        #region Site Info
        /// <summary>
        /// A plain data holder with public fields and no methods; LCID is unsigned and
        /// UserProfileCount is an int. It is private to AveSPSite, so only this class can create or
        /// read one.
        /// </summary>
        private sealed class SiteInfo
        {
            public string Url;
            public string WebAppUrl;
            public string Title;
            public string Description;
            public uint LCID;
            public string WebTemplate;
            public string OwnerLogin;
            public string OwnerName;
            public string OwnerEmail;
            public string SecondaryContactLogin;
            public string SecondaryContactName;
            public string SecondaryContactEmail;
            public string PortalUrl;
            public string PortalName;
            public string MySiteProfileXml;
            public string MySiteColleaguesXml;
            public string MySiteMembershipsXml;
            public string MySiteQuickLinksXml;
            public SPSite mSite;
            public int UserProfileCount;
            private XmlDocument xdoc;
            public string ServerRelativeUrl;
            public AveSPGlobalProperties mAveSPGlobalProperties;
        }
        #endregion
    }
}
