/*
 * Holds the per-list state used while a SharePoint list is backed up or restored. Each constructor
 * ties the object to its owning AveSPWeb and the list's Guid, and stores a BackupStream, a
 * RestoreStream or both. A stream that is not passed in is set to null, so a null Sender or
 * Receiver shows which direction this instance serves. Read-only properties expose the cached
 * SPList, the field and content-type collections, the paths and the lookup tables, while several
 * public fields can be read and replaced directly by callers. Nested types and enums describe
 * connector list fields and how a source list maps onto a destination list.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using Ralmeno.Common;
using Ralmeno.AVE;
using Ralmeno.AveConcurrentQueue;
using System.Collections.Generic;
using Ralmeno.DOCAVE;
using System.Resources;
using Ralmeno.DocAve.FrameBasedAgent;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 124356 $")]
    public class AveSPList : AveSPObject, IDisposable
    {
        #region SpecialField for Connector'List & Lib
        /// <summary>
        /// Describes one field of a connector list by its inner name and column name. The row
        /// ordinal, static name, field XML and Guid can be set after construction. Instances are
        /// stored by string key in mDeletedFieldsForConnector and mDestFieldsNeedSave.
        /// </summary>
        public class SpecialFieldForConnector
        {
            #region Properties
            /// <summary>
            /// InnerName has no setter, so the value given to the constructor stays fixed for the
            /// life of the object; ColName, by contrast, can be changed later through its setter.
            /// </summary>
            private string mInnerName;
            public string InnerName
            {
                get { return mInnerName; }
            }

            private string mColName;
            public string ColName
            {
                get { return mColName; }
                set { mColName = value; }
            }
      
            private int mRowOrdinal;
            public int RowOrdinal
            {
                get { return mRowOrdinal; }
                set { mRowOrdinal = value; }
            }

            private string mStaticName;
            public string StaticName
            {
                get { return mStaticName; }
                set { mStaticName = value; }
            }
     
            private string mXmlInTpFields;
            public string XmlInTpFields
            {
                get { return mXmlInTpFields; }
                set { mXmlInTpFields = value; }
            }
      
            private Guid mId;
            public Guid Id
            {
                get { return mId; }
                set { mId = value; }
            }
            #endregion

            #region Constructor
            /// <summary>
            /// Only the two names are taken here; RowOrdinal starts at 0, Id at Guid.Empty and the
            /// other string properties at null until a caller sets them.
            /// </summary>
            public SpecialFieldForConnector(string innerName, string colName)
            {
                mInnerName = innerName;
                mColName = colName;
            }
            #endregion
        }
        #endregion

        #region Private Fields
        private static EvtaBex mLog;
        #endregion

        #region Constructor And Destructor

        #region ctor.
        /// <summary>
        /// Restore-side constructor: mSender is forced to null, so Sender reads null for this
        /// instance. The static mLog and web.Name are used right away, so mLog must be assigned and
        /// web must not be null before an AveSPList is built.
        /// </summary>
        public AveSPList(AveSPWeb web, Guid id, RestoreStream receiver)
        {
            mAveSPWeb = web;
            mId = id;
            mReceiver = receiver;
            mSender = null;

            mLog.Infox("{0}-{1}-{2}", mAveSPWeb.Name, mId, receiver == null);
        }

        /// <summary>
        /// Backup-side constructor, mirroring the one above with mReceiver forced to null; web must
        /// not be null here either, because its Name is read for the log line.
        /// </summary>
        public AveSPList(AveSPWeb web, Guid id, BackupStream sender)
        {
            mAveSPWeb = web;
            mId = id;
            mSender = sender;
            mReceiver = null;

            mLog.Infox("{0}-{1}-{2}", id, mAveSPWeb.Name, sender == null);
        }

        /// <summary>
        /// Sets both streams for work that reads and writes in the same pass; either argument may
        /// be null, and the log line records which ones are.
        /// </summary>
        public AveSPList(AveSPWeb web, Guid id, RestoreStream receiver, BackupStream sender)
        {
            mAveSPWeb = web;
            mId = id;
            mReceiver = receiver;
            mSender = sender;

            mLog.Infox("{0}-{1}-{2}-{3}", id, mAveSPWeb.Name, receiver == null, sender == null);
        }
        #endregion

        #region Dispose.
        /// <summary>
        /// Releases references rather than resources: mList and mReceiver are set to null, while
        /// mSender, the field collections and the web are left as they are. After this call SPList
        /// and Receiver return null. GC.SuppressFinalize tells the runtime not to run a finalizer
        /// for this instance.
        /// </summary>
        public void Dispose()
        {
            if (mList != null)
            {
                mList = null;
            }

            mReceiver = null;

            mLog.Info("Done");
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion

        #region Properties

        private SPList mList;
        private Guid mId;
        private Guid mOldListId;
        private string mSourceListUrl;
        private string mName;
        private string mTitle;
        private AveSqlConnection mConn;

        private string title;

        public Guid RootFolderUniqueId
        {
            get { return mRootFolderUniqueId; }
        }

        private AveSPFieldCollection mFields;
        private AveXmlFieldCollection mXmlFields;
        private AveSPContentTypeCollection mContentTypes;
        private AveXmlContentTypeCollection mXmlContentTypes;
        private XmlDocument mListProperty;

        public string RootFolderPath
        {
            get { return mRootFolderPath; }
        }

        /// <summary>
        /// Built by string concatenation with no check: if mRootFolderPath is
        /// "/sites/a/Lists/Tasks" the result is "/sites/a/Lists/Tasks/Attachments", and if it is
        /// null the result is just "/Attachments".
        /// </summary>
        public string AttachmentFolderPath
        {
            get { return mRootFolderPath + "/Attachments"; }
        }

        /// <summary>
        /// This property to define the default view name of current list for restore. 
        /// </summary>
        public string DefaultViewTitle
        {
            get { return mDefaultViewTitle; }
            set { mDefaultViewTitle = value; }
        }

        public string Name
        {
            get { return mName; }
        }

        public AveXmlContentTypeCollection AveXmlContentTypes
        {
            get { return mXmlContentTypes; }
        }

        public Guid Id
        {
            get { return mId; }
        }

        public AveSPFieldCollection AveFields
        {
            get { return mFields; }
        }

        public AveSPContentTypeCollection AveContentTypes
        {
            get { return mContentTypes; }
        }

        public AveSPWeb AveWeb
        {
            get { return mAveSPWeb; }
        }

        public AveXmlFieldCollection XmlFields
        {
            get { return mXmlFields; }
        }

        public SPList SPList
        {
            get { return mList; }
        }

        public BackupStream Sender
        {
            get { return mSender; }
        }

        public RestoreStream Receiver
        {
            get { return mReceiver; }
        }

        public Hashtable LookupHashtableForItemCreation
        {
            get { return mLookupHashtableForItemCreation; }
        }

        /// <summary>
        /// Joins the web's FullPath and the list name with a slash, so a web path W and a list
        /// named Tasks give W/Tasks; mAveSPWeb must be non-null when this is read.
        /// </summary>
        public override string FullPath
        {
            get { return mAveSPWeb.FullPath + "/" + mName; }
        }

        public string OrigTitle
        {
            get { return mOrigTitle; }
        }

        public AveSqlConnection Connection
        {
            get { return mConn; }
        }


        BackupStream mSender;
        RestoreStream mReceiver;

        string mRootFolderPath;
        string mDefaultViewTitle;
        string mTemplatePath;    // for custom list
        Hashtable mContentTypeTemplate;
        string mRelativeUrl;
        string mWebServerRelativeUrl;
        string mListHidden;      // indicate whether this list is hidden
        XmlDocument mLookupFieldDoc;

        Guid mRootFolderUniqueId;
        Hashtable mLookupHashtableForItemCreation;
        bool mFirstGetColumns;

        List<AveColumn> mAllUserData;
        /// <summary>
        /// These members are public fields rather than properties, so any code holding the list
        /// object can read or replace them directly without going through an accessor.
        /// </summary>
        public Guid mScopeId;
        public AveSPWeb mAveSPWeb;
        public bool mSourceListEnableModeration;

        public Dictionary<int, List<Hashtable>> mUnderItemsEventReceiverDic;
        public Hashtable mItemsUnderList;
        private List<SPAlert> mListAlert;
        public Hashtable HyperLinkColumn;

        #region External Module
        private string mOrigTitle;

        private List<string> mWorkflowStatusFieldNames;

        #region Replicator support

        private Dictionary<int, List<string>> mSingleUserTypeFieldColName;//All single user type field
        private List<Guid> mMultiUserTypeFieldId;//All Multi user type field

        #region Media(Connector) support
        private bool mIsConnectorTypeList;

        public bool IsConnectorTypeList
        {
            get { return mIsConnectorTypeList; }
        }

        public Dictionary<string, SpecialFieldForConnector> mDeletedFieldsForConnector;
        private string[] mConnectorListRootFolderProperties;
        private string[] mConnectorOrdinaryFolderProperties;
        private Dictionary<string, SpecialFieldForConnector> mDestFieldsNeedSave;
        private List<string> mContentLibrarySpecialFields;
        private List<string> mMediaLibrarySpecialFields;
        private Dictionary<string, string> mConnectorSpecialContentType;
        private string mContentType;
        private string mContentTypeRef;
        private string mDestConnectorContentTypeName;
        private Dictionary<string, string> mDeleteContentTypeFromSource;
        private string mDestConnectorContentTypeXML;

        /// <summary>
        /// Carries a connector content type's name, Guid string and XML; only Name can be read from
        /// outside, and it starts as an empty string rather than null.
        /// </summary>
        public class SpecialContentTypeForConnector
        {
            string mName = string.Empty;
            public string Name { get { return mName; } }            
            string mId;
            string mXmlInTpContentTypes;
        }
        /// <summary>
        /// Nine members with the values 0 to 8; currListType starts at AllNormal until something
        /// assigns it.
        /// </summary>
        public enum connectorType
        {
            AllNormal = 0,
            ContentMedia = 1,
            AllContent = 2,
            AllMedia = 3,
            MediaContent = 4,
            NormalContent = 5,
            NormalMedia = 6,
            ContentNormal = 7,
            MediaNormal = 8
        }
        public connectorType currListType = connectorType.AllNormal;//當前列表為：普通列表、內容列表或者媒體列表
        /// <summary>
        /// Unlike the other enums here, these members carry explicit values. An unassigned enum
        /// field holds 0, so mSourceConnectorListType reads as None until it is set.
        /// </summary>
        public enum ConnectorListType
        {
            None = 0,
            Content = 30000,
            Media = 32888
        }

        private ConnectorListType mSourceConnectorListType;

        public ConnectorListType SourceConnectorListType
        {
            get { return mSourceConnectorListType; }
        }
        #endregion

        public enum ListMappingTypeForConnector
        {
            ManualInput,
            NormalToNormal,
            NormalToContent,
            NormalToMedia,
            ContentToNormal,
            ContentToContent,
            ContentToMedia,
            MediaToNormal,
            MediaToContent,
            MediaToMedia
        }

        /// <summary>
        /// Left unassigned, this field holds ManualInput, because that is the enum's first member
        /// and has the value 0.
        /// </summary>
        private ListMappingTypeForConnector mListMappingTypeForConnector;

        public ListMappingTypeForConnector CurrListMappingTypeForConnector
        {
            get { return mListMappingTypeForConnector; }
        }

        #endregion

        public Dictionary<int, List<string>> SingleUserTypeFieldColName
        {
            get { return mSingleUserTypeFieldColName; }
        }

        public List<Guid> MultiUserTypeFieldId
        {
            get { return mMultiUserTypeFieldId; }
        }

        #endregion

        #region Filter for Connected Type Logic
        public enum FieldsRestoreFilterLogic
        {
            AllSource,
            DestConnectorSourceNoConflict,
            DestAllSourceNoConflict
        }

        /// <summary>
        /// Likewise defaults to AllSource, the 0 member, when nothing assigns it.
        /// </summary>
        private FieldsRestoreFilterLogic mFieldsRestoreFilterLogic;

        /// <summary>
        /// A public field of byte values that stays null until a caller creates the list.
        /// </summary>
        public List<byte> mListValidBaseViewID;
        #endregion

        #endregion
    }
}
