/*
 * Declares the working state of a SharePoint 2003 item backup object: a byte buffer, an XML
 * document with element slots, the IFileSender it sends through, SQL connections and commands for
 * three databases, the current site, web, list and folder identities and paths, item and sub-item
 * cursors, success and failure counters, and folder, document, version and time filter settings.
 * Instance fields belong to one object, while mmLog, mSPItemInfoComparer and SQL_TABLENAME are
 * static and shared by all instances.
 */
using System;
using System.Collections;
using System.Xml;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using Ralmeno.FileTransfer;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Collections.Generic;
using Ralmeno.SmartPlanFilter;
using System.Data.Common;
using Microsoft.Win32;

namespace Ralmeno.AgentSP2003
{
    public class SP2003ItemBackup
    {
		/// <summary>
		/// Character code 19 is a non-printing control character, so it can separate field values
		/// that are ordinary text.
		/// </summary>
		public const char FIELD_SEPERATOR = (char)19;

		private const int BUFFER_SIZE = 65520;

		private byte[] mBuffer;

		private SPGlobalAdmin mGA;

		private Ralmeno.FileTransfer.IFileSender mFTC;

		private XmlDocument mDoc;

		private XmlElement mAttrXml;

		private XmlElement mFileHeaderXml;

		private XmlElement fileHeaderXml;

		private XmlElement errorXml;

		private SPVirtualServer mVirtualServer;

		private SqlConnection mConn;

		private SqlCommand mCmd;

		private Guid mDBId;

		private Guid mSiteId;

		private string mSiteUrl;

		public Guid SiteId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new Guid();
			}
		}

		private static SPItemInfoComparer mSPItemInfoComparer;

		/// <summary>
		/// 128 (0x80) and 8 (0x08) are separate single bits, so both can be set in one int and
		/// tested independently with a bitwise AND.
		/// </summary>
		public const int LIST_WITH_VERSIONING = 128;

		public const int LIST_WITHOUT_ATTACHMENT = 8;

		private Guid mWebId;

		private string mWebUrl;

		public string mWebPath;

		public Guid WebId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new Guid();
			}
		}

		private Guid mListId;

		private Guid mListRootFolderId;

		public string mListPath;

		public Guid ListId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new Guid();
			}
		}

		private int mListFlag;

		private string mFieldXml;

		private int mListType;

		private string mFolderUrl;

		public string mFolderPath;

		private Hashtable mFieldHash;

		private bool mFieldFlag;

		/// <summary>
		/// mItems with mItemIndex and curItem, and mSubItems with mSubItemIndex and curSubItem,
		/// form two parallel sets of list, index and current record; SPItemInfo is a struct, so the
		/// cur fields hold copies, not references into the lists.
		/// </summary>
		private ArrayList mItems;

		private int mItemIndex;

		private SPItemInfo curItem;

		private int mListItemId;

		private string mDocAuthor;

		private string mDocEditor;

		private SqlConnection mServConn;

		private SqlCommand mServComd;

		private Guid mServUserGuid;

		private int mServUserRecordID;

		private SPContentDatabase mDB;

		private SqlConnection mProfConn;

		private SqlCommand mProfComd;

		private Guid mProfUserGuid;

		private int mProfUserRecordID;

		private string mMySiteTemplate;

		private SPSite mSourceSite;

		private bool mBackupedMySite;

		private bool mIsRootWeb;

		private bool mInitializeDB;

		private int mBitFlags;

		public const string SYSTEM_FOLDER_NAME = "{SystemFolder}";

		public bool mBackupFileHeader;

		public bool mBackupCustomPage;

		private ArrayList mSubItems;

		private SPItemInfo curSubItem;

		private int mSubItemIndex;

		private bool mHasAttachment;

		public smartPlan Plan;

		public int logLevel;

		private bool isDocument;

		private bool isDocumentHistroyVersion;

		public static Ralmeno.Common.EvtaBex mmLog;

		private int okSite;

		private int badSite;

		private int okWeb;

		private int badWeb;

		private int okList;

		private int badList;

		private int okItem;

		private int badItem;

		private int okFolder;

		private int badFolder;

		public ArrayList LookupFields;

		public ArrayList userFields;

		private static byte[] SQL_TABLENAME;

		public bool mSystemFolder;

		public string mRootDir;

		private bool toBackupAlert;

		private int mListTemplateID;

		private string mPortalSiteID;

		private List<string> mUserList;

		private List<Guid> mUserIdList;

		private Hashtable htNameId;

		private Hashtable htNameEmail;

		private bool mVersionFilterEnabled;

		private int mRecentVersionNum;

		/// <summary>
		/// Include and exclude filters for folders and documents are untyped ArrayLists, with one
		/// case-sensitivity flag for folders and one for documents.
		/// </summary>
		private ArrayList mFolderExcludeFilter;

		private ArrayList mDocumentExcludeFilter;

		private ArrayList mFolderIncludeFilter;

		private ArrayList mDocumentIncludeFilter;

		private bool mFolderCaseSensitive;

		private bool mDocumentCaseSensitive;

		private int mMigrationType;

		private string mFieldSchema;

		private bool toBackupSchema;

		private bool filterDefaultFolder;

		private int schemaFlag;

		public int mGetBackupSchemaFlagFromGui;

		public bool mGetFolderModifiedTime;

		public bool backupSystemFolder;

		private Hashtable mIssueItemModifiedTimeMap;

		private bool mBackupWebPartType;

		private Hashtable mDisplayFields;

		public int mItemid;

		/// <summary>
		/// The doubled backslash is a C# escape, so the string holds ten characters ending in a
		/// single backslash.
		/// </summary>
		private const string SpecialChars = ".$^{[(|)+\\";

		private int mSystemRootFolderLength;

		private int mLastFolderLevel;

		private string mSystemFolderPath;

		private string mSystemFolderHeader;

		private ArrayList mCustomFolderItems;

		private bool timeFilterFlag;

		private List<string[]> mCreatedTimeFilterList;

		private List<string[]> mModifiedTimeFilterList;

		private bool needCheckItemTime;
	}
}
