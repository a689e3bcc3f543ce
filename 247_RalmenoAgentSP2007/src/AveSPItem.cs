/*
 * Holds the base state for one backed-up or restored SharePoint entry: a list item, a document or
 * a folder, as recorded in mType. It keeps ids, version, parent folder, SQL connection, backup and
 * restore streams, field and content-type collections, the live list item, and a second set of
 * original row values. FullPath builds a slash-separated path by asking each parent folder for its
 * own path.
 */
using System;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Xml;
using System.Data.SqlClient;
using System.Collections;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 112958 $")]
    public class AveSPItem : AveSPObject
    {
        #region enum
        public const int ITEM_TYPE_LIST_ITEM = 1;
        public const int ITEM_TYPE_DOCUMENT = 2;
        public const int ITEM_TYPE_FOLDER = 3;
        #endregion

        private const int MAX_ATTRIBUTE_SIZE = 32;

        private static EvtaBex mLog = EvtaBex.GetLogger("AveBackup", "Item");

        /// <summary>
        /// Static, so one table is shared by every item instance.
        /// </summary>
        public static Hashtable mAppendColumn = new Hashtable();

        /// <summary>
        /// Static, so every item shares this single XmlDocument; XmlDocument is not thread-safe, so
        /// concurrent use needs outside locking.
        /// </summary>
        protected static XmlDocument xDoc = new XmlDocument();
        public AveSPFolder mParent;
        public Guid mScopeId;
        public Guid mId;
        public int mRowId;
        private int mversion;

        /// <summary>
        /// Item type: 1 ListItem 2 Document 3 Folder
        /// </summary>
        public int mType;
        public string mName;

        protected AveSqlConnection mConn;

        public bool mHasAttachment = false;
        public bool mIsFolder = false;
        public byte mLevel;
        protected RestoreStream mReceiver = null;
        protected BackupStream mSender = null;
        protected AveSPItem mRootItem = null;
        protected string mReportTemplateName = null;
        protected Guid mReportTemplateId = Guid.Empty;
        /// <summary>
        /// Defaults to "tp_Content" and is protected, so derived classes can change it.
        /// </summary>
        protected string bigBinColumnName = "tp_Content";

        public AveSPFieldCollection mFields;
        public AveXmlFieldCollection mXmlFields;
        public AveSPContentTypeCollection mContentTypes;
        /// <summary>
        /// Static, so this time and the mTimeSet flag are shared across all items rather than held
        /// per item.
        /// </summary>
        protected static DateTime mItemModifiedTime;
        protected static bool mTimeSet = false;
        private Guid mOldListId;
        private Guid itemGuid;

        #region Properties

        /// <summary>
        /// Public wrapper over the private mversion with no checks, so any int, including negative
        /// values, is accepted.
        /// </summary>
        public int mVersion
        {
            get { return mversion; }
            set { mversion = value; }
        }

        public BackupStream Sender { get { return mSender; } }
        public RestoreStream Receiver { get { return mReceiver; } }

        public AveSqlConnection Connection { get { return mConn; } }


        #endregion
        protected DateTime mCreateTime;
        protected int mSize;

        protected int mCheckIn;
        protected string mCheckinComment;

        public string mTitle;

        public string CurrentName { get { return mCurrentName; } }

        protected Hashtable mData = null;
        protected XmlElement mItemData = null;
        protected int mDataVersion = 0;

        protected SPContentType mContentType;

        public SPListItem mListItem;

        /// <summary>
        /// The mOrig fields keep a second copy of row id, version, type and level next to mRowId,
        /// mVersion, mType and mLevel.
        /// </summary>
        public int mOrigRowId;
        public int mOrigVersion;
        public int mOrigType;
        public byte mOrigLevel;

        public bool mIsCurrent;
        public bool mIsCurrentVersion;

        public string mItemContentType;
        public bool mIsDiscussion;
        public int mCreatedBy;
        public int mModifiedBy;
        protected string mCurrentName;

        private static XmlDocument mDoc;
        private static XmlElement mAttrXml;
        private static string[] mUserIdNames;

        private SPContentTypeId ConvertCacheId;
        private byte[] ConvertCacheBytes;
        private string Author;
        private string Editor;

        public override string FullPath
        {
            // Example: a parent FullPath of "/sites/a/Docs" and mName "x.txt" give
            // "/sites/a/Docs/x.txt". With no parent the result is "/x.txt", because the separator
            // is added even to the empty string.
            get { return (mParent == null ? string.Empty : mParent.FullPath) + "/" + mName; }
        }

        public string Name
        {
            get { return mName; }
        }
    }
}
