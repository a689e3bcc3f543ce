/*
 * Carries the working state for writing migrated content into SharePoint. This covers the current
 * web application, site, web, list, folder, file and item, along with Hashtable caches of users,
 * groups, roles, metadata and character mappings. It also holds a SQL connection, a SQLite store,
 * report writers, filters, name-length limits, and link and task lists. Many settings arrive
 * through write-only properties, so only this class can read them back.
 */
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using Ralmeno.Common;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;
using Microsoft.Office.Server.UserProfiles;
using System.DirectoryServices;

namespace Ralmeno.AgentSP2007
{
    internal class MOSSWorker
    {
        #region field

        /// <summary>
        /// These are the current SharePoint objects, and each is null until assigned; mweb is also
        /// reached through the private mWeb property.
        /// </summary>
        private SPWebApplication mWebApp;
        private SPSite mSite = null;
        private SPWeb mweb = null;
        private SPList mList = null;
        private SPStruct mSPStruct = null;
        private SPContentType mContentType = null;
        private SPList mStoreList = null;
        private SPFolder mFolder = null;
        private SPFile mFile = null;
        private SPListItem mListItem = null;
        /// <summary>
        /// Static, so every MOSSWorker writes to the same log.
        /// </summary>
        public static EvtaBex mLog = null;
        private SqlConnection mSqlConnection = null;
        /// <summary>
        /// Unlike the connection, mSqlCommand has no initializer, but as a reference it still
        /// starts as null.
        /// </summary>
        private SqlCommand mSqlCommand;
        private Hashtable mSPObject = null;
        private Hashtable mUserHashtable = null;
        private Hashtable mRoleMappingHt = null;
        /// <summary>
        /// The folder and file character maps start as empty tables, so they can be read or filled
        /// without a null check; the group character map starts as null and must be created before
        /// use.
        /// </summary>
        private Hashtable mFolderCharacterMappingHt = new Hashtable();
        private Hashtable mFileCharacterMappingHt = new Hashtable();
        private Hashtable mGroupCharacterMappingHt = null;
        private Hashtable mERoomRoleHashtable = null;
        private Hashtable mItemInList = null;
        private bool mListIsMapping = false;
        private Hashtable mMetadataHt = null;
        private string mMappingListName;
        private Hashtable mListMetadataHt = null;
        private string mListTemplateTypeID;
        private NetWorkShareReader mNetWorkShareReader;
        private string mDomainName;
        private string mUserName;
        private string mJobDir = "";
        private JobReport mJobReport;
        /// <summary>
        /// Writers for the checked-out and conflicting file reports; both are null until assigned.
        /// </summary>
        private StreamWriter mCheckOutWtiter = null;
        private StreamWriter mConflictFileWriter = null;
        private Hashtable mGroupHashtable = new Hashtable();
        private bool folderFlag = false;
        private string folderFlagString;
        private SPFolder nowFolder = null;

        private Hashtable mMOSSFieldHt = new Hashtable();
        /// <summary>
        /// A running byte total, read and written through TotalMigratedBytes.
        /// </summary>
        private long mTotalMigratedBytes;
        private uint mWebLanguageID;
        private bool mInheritingFlag = false;
        private string mParentContentType;
        private string mContentTypeName;
        private bool mRestoreMyRoomsToMyLinks;
        private bool mRestoreUser = false;
        private SqliteDB mSqliteDB = null;
        private Hashtable mDirectoryDomainHt = null;
        private ArrayList mTrustDomainNames = null;
        private ArrayList mTruncatedFileName = null;
        /// <summary>
        /// Set only through the write-only SQLCommandTimeout property.
        /// </summary>
        private int mSQLCommandTimeout;
        private bool mRemoveHierarchy;
        /// <summary>
        /// Filter state: a general filter table, size filter values as a string array, and created
        /// and modified time filters as lists of string arrays.
        /// </summary>
        private Hashtable mFilterTable = null;
        private string[] mSizeFilter;
        private List<string[]> mCreatedTimeFilterList;
        private List<string[]> mModifiedTimeFilterList;
        /// <summary>
        /// Public counters that start at zero, which other code can read and change directly.
        /// </summary>
        public long mSizeCount = 0;
        public long mNotMigrationSize = 0;
        private int mProgress = 0;
        private bool mIsResumeMode = false;
        Hashtable userHt = new Hashtable();
        Hashtable mailHt = new Hashtable();
        Hashtable mGroupHt = new Hashtable();

        /// <summary>
        /// The site template text, a meeting-site flag and a template table, which start as empty,
        /// false and null.
        /// </summary>
        string mSiteTemplate = "";
        bool isMeetingSite = false;
        Hashtable siteTemplateHt = null;

        /// <summary>
        /// Each name-length or version limit is paired with a has-flag; all the flags start false
        /// and the limits start at 0, while the URL limit starts at 260.
        /// </summary>
        string mManagedPath;
        bool hasFileNameLengthLimit = false;
        int mFileNameLengthLimit = 0;
        bool hasFolderNameLengthLimit = false;
        int mFolderNameLengthLimit = 0;
        int mURLLimitLength = 260;
        bool hasMaxNumberOfVersions = false;
        int mMaxNumberOfVersions = 0;
        /// <summary>
        /// These default to the zero members of their enums, NonOverwrite and Full, because
        /// RestoreOption numbers None as -1.
        /// </summary>
        private RestoreOption mRestoreOption;
        private RestoreLevel mRestoreLevel;
        private string mContentDbId;
        /// <summary>
        /// Starts as empty; read and written through the SitemAdministrator property.
        /// </summary>
        private string mSiteAdministrator = "";
        private Hashtable mMetadataConfigHt;
        /// <summary>
        /// Set only through the write-only MigrationFlag property; its default of 0 matches no
        /// named member, since the named members start at StandardMigration = 1.
        /// </summary>
        private MigrationFlag mMigrationFlag;
        private bool mDataIntegrityCheck;
        private string mLocationPath;
        private bool mItemResumeStatus;
        private bool mRestoreVersionToFile;
        private string mGlobalSecurity;
        private string mERoomRootObjType;
        private SPList mERoomCliList = null;

        /// <summary>
        /// LinkData lists, each null until created; this list and the ones that follow hold link
        /// data, all links, plain links and web logo links.
        /// </summary>
        private List<LinkData> mLinkDataList = null;
        private List<LinkData> mAllLinkList = null;
        /// <summary>
        /// Task ids and predecessors are kept in tables, alongside the task list and the name of
        /// its predecessors column.
        /// </summary>
        private Hashtable mTaskIdHt = null;
        private Hashtable mTaskPredecessorsHt;
        private SPList mTaskList = null;
        private string mTaskPredecessorsFieldName = null;
        private Hashtable mBuiltInGroupHt;

        private List<LinkData> mLinksList = null;
        private List<LinkData> mLinkWebLogoList = null;

        /// <summary>
        /// Set through the write-only IsPause property.
        /// </summary>
        private bool mIsPauseStop = false;

        private Hashtable meRoomGroupPathHt;
        private bool mIsRestoreRoomSecurity;
        #endregion

        #region property

        /// <summary>
        /// Write-only properties like this one let the owner push settings in; only code inside
        /// MOSSWorker can read them back.
        /// </summary>
        public int SQLCommandTimeout
        {
            set { mSQLCommandTimeout = value; }
        }

        public string ParentContentType
        {
            set { mParentContentType = value; }
        }

        public string ContentTypeName
        {
            set { mContentTypeName = value; }
        }

        public long TotalMigratedBytes
        {
            get { return mTotalMigratedBytes; }
            set { mTotalMigratedBytes = value; }
        }

        public string JobDir
        {
            get { return mJobDir; }
            set { mJobDir = value; }
        }

        public bool IsResumeMode
        {
            get { return mIsResumeMode; }
            set { mIsResumeMode = value; }
        }

        public RestoreOption restoreOption
        {
            get { return mRestoreOption; }
            set { mRestoreOption = value; }
        }

        public RestoreLevel restoreLevel
        {
            get { return mRestoreLevel; }
            set { mRestoreLevel = value; }
        }

        public string ContentDBId
        {
            get { return mContentDbId; }
            set { mContentDbId = value; }
        }

        public string SitemAdministrator
        {
            get { return mSiteAdministrator; }
            set { mSiteAdministrator = value; }
        }

        public Hashtable MetadataConfigHt
        {
            set { mMetadataConfigHt = value; }
        }

        public MigrationFlag MigrationFlag
        {
            set { mMigrationFlag = value; }
        }

        /// <summary>
        /// A property despite its m prefix; it reads and writes mDataIntegrityCheck.
        /// </summary>
        public bool mDataIntegrity
        {
            get { return mDataIntegrityCheck; }
            set { mDataIntegrityCheck = value; }
        }

        public string LocationPath
        {
            get { return mLocationPath; }
            set { mLocationPath = value; }
        }

        public bool ItemResumeStatus
        {
            set { mItemResumeStatus = value; }
        }

        public bool RestoreVersionToFile
        {
            set { mRestoreVersionToFile = value; }
        }

        public string GlobalSecurity
        {
            set { mGlobalSecurity = value; }
        }

        public string ERoomRootObjType
        {
            set { mERoomRootObjType = value; }
        }

        /// <summary>
        /// A private property over mweb; the two names differ only in case, and both refer to the
        /// same SPWeb.
        /// </summary>
        private SPWeb mWeb
        {
            get { return mweb; }
            set { mweb = value; }
        }

        /// <summary>
        /// Write-only; stores the value into mIsPauseStop.
        /// </summary>
        public bool IsPause
        {
            set { mIsPauseStop = value; }
        }

        #endregion
    }
}
