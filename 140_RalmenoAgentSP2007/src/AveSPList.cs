/*
 * Holds the state kept for one SharePoint list during backup or restore: the live SPList and its
 * parent AveSPWeb, the list's fields and content types as live and XML collections, and the backup
 * and restore streams. It also keeps maps that track item versions and map old item keys to new
 * ids. Several public fields and enums record whether the source and destination lists are Content
 * or Media connector lists, as well as which fields and content types connector handling must save
 * or has deleted. Nearly every property simply returns a private field, so it shows whatever the
 * rest of the class last stored there.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Collections;
using Ralmeno.Authentication;
using Ralmeno.Common;
using System.Security.Principal;
using System.Web;
using Microsoft.SharePoint.Utilities;
using Ralmeno.MOSS.Utility;
using System.Security.Permissions;
using System.Security.AccessControl;
using Ralmeno.MOSS.MOSS2007Emulator.Emulator;
using Microsoft.SharePoint.SPDelegateManagement;
using System.Xml;
using System.Reflection;
using Ralmeno.FBA.Common;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Publishing.Internal.CodeGen;
using SPDistributedBackup.Common;
using Microsoft.Office.Server.Search.Administration;
using SPDistributedBackup.Common.FileReceiver;
using MasterCategoriesSettings = Ralmeno.MOSS.Utility.MasterCategoriesSettings;
using Ralmeno.AgentSP2007;
using Ralmeno.MOSS.Utility.Common.AveSPMisc;
using SPDistributedBackup.Common.XmlInvalidException;


namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Derives from AveSPObject and overrides FullPath so that the path comes from the live list's
    /// root folder.
    /// </summary>
    [AveVersion("$Revision: 127685 $")]
    public class AveSPList : AveSPObject
    {
        #region variable
        /// <summary>
        /// The class has one shared logger, named from the declaring type's full name, which is
        /// read through reflection in the static initializer.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
        /// <summary>
        /// None (0) is the default for both mSourceConnectorListType and mDestConnectorListType, so
        /// a list counts as a non-connector list until something assigns another value.
        /// </summary>
        public enum ConnectorListType
        {
            None = 0,
            Content = 30000,
            Media = 32888,
        }
        /// <summary>
        /// Stored in mFieldsRestoreFilterLogic; AllSource is the first member, so it is the value
        /// that field holds by default.
        /// </summary>
        public enum FieldsRestoreFilterLogic
        {
            AllSource,
            DestConnectorSourceNoConflict,
            DestAllSourceNoConflict,
        }
        /// <summary>
        /// Each member combines the Normal, Content and Media kinds; currListType starts as
        /// AllNormal.
        /// </summary>
        public enum connectorType
        {
            AllNormal,
            ContentMedia,
            AllContent,
            AllMedia,
            MediaContent,
            NormalContent,
            NormalMedia,
            ContentNormal,
            MediaNormal
        }
        /// <summary>
        /// Names a connector content type by its name, id and XML; only the name can be read from
        /// outside.
        /// </summary>
        public class SpecialContentTypeForConnector
        {
            string mName;//content type name 
            string mId;//content type id
            string mXmlInTpContentTypes;//content type Content
            public string Name
            {
                get { return mName; }
            }
        }
        /// <summary>
        /// Describes a field that connector handling tracks on its own. Instances are the values of
        /// mDestFieldsNeedSave, mDeletedFieldsForConnector and mDestContentTypesNeedSave, keyed by
        /// string. InnerName is read-only, while every other member can be set.
        /// </summary>
        public class SpecialFieldForConnector
        {
            string mInnerName;
            string mColName;
            int mRowOrdinal;
            string mStaticName;
            string mXmlInTpFields;
            Guid mId;

            public string InnerName
            {
                get { return mInnerName; }
            }
            public string ColName
            {
                get { return mColName; }
                set { mColName = value; }
            }
            public int RowOrdinal
            {
                get { return mRowOrdinal; }
                set { mRowOrdinal = value; }
            }
            public string StaticName
            {
                get { return mStaticName; }
                set { mStaticName = value; }
            }
            public string XmlInTpFields
            {
                get { return mXmlInTpFields; }
                set { mXmlInTpFields = value; }
            }
            public Guid Id
            {
                get { return mId; }
                set { mId = value; }
            }
        }
        private AveSPWeb mAveSPWeb;
        private SPList mList;
        /// <summary>
        /// This field is public, so other code can read or overwrite it directly without going
        /// through a property.
        /// </summary>
        public Guid mScopeId;
        private Guid mId;
        private Guid mOldListId;//backup时的ID
        private string mName;
        private string mTitle;
        private AveSqlConnection mConn;
        private Dictionary<Guid, int> mNewVersionList;
        private Dictionary<string, Guid> workflowField;
        private Dictionary<Guid, byte> mFirstVersionList;
        private ArrayList mNotDeleteList;
        private bool mIsSystemList;
        /// <summary>
        /// Maps an old item key string to the new item id; OldItemStrToNewId can replace the whole
        /// dictionary.
        /// </summary>
        private Dictionary<string, int> mOldItemStrToNewId;
        private AveSPFieldCollection mFields;
        private AveXmlFieldCollection mXmlFields;
        private AveSPContentTypeCollection mContentTypes;
        private AveXmlContentTypeCollection mXmlContentTypes;
        private XmlDocument mListProperty;
        private BackupStream mSender;
        private RestoreStream mReceiver;
        private string mRootFolderPath;
        private string mDefaultViewTitle;
        private string mTemplatePath;
        private Hashtable mContentTypeTemplate;
        private string mNewTemplatePath;
        private string mOldTemplatePath;
        /// <summary>
        /// Public dictionary whose int key maps to a list of hashtables, so any caller can change
        /// it.
        /// </summary>
        public Dictionary<int, List<Hashtable>> mUnderItemsEventReceiverDic;
        private List<string> mWorkflowStatusFieldNames;
        private bool mHasUniqueRoleAssignments;
        public string sTemplateUrl;
        public string dTemplateUrl;
        private string mOrigTitle;
        private string mOrigUrl;
        private string mDestUrl;
        public Hashtable mHtForContentType;
        public bool mSourceIsConnectorList;//要从一个List restore到另一个List中,需要知道源和目的端list是不是Connector List
        public bool mDestIsConnectorList;
        public connectorType currListType = connectorType.AllNormal;//需要知道connector List的类型
        //connector list type为几种:Content list  Media List 30721等,甚至还可以在list template上修改
        //所以新增下面两个变量作为判断标志,后面会根据是否是NONE来决定哪些行为
        public ConnectorListType mSourceConnectorListType = ConnectorListType.None;
        public ConnectorListType mDestConnectorListType = ConnectorListType.None;
        /// <summary>
        /// No property exposes this field, so only code inside the class can change it from its
        /// default.
        /// </summary>
        private FieldsRestoreFilterLogic mFieldsRestoreFilterLogic;

        //ht for let content/media lists views do not work well when get them save to file system,
        //so prepare to delete those views.
        public Hashtable listViewHT;
        //ht for store those valid views should be backup
        public Hashtable listValidBaseViewID;
        private List<string> mContentLibrarySpecialFields;
        private List<string> mMediaLibrarySpecialFields;
        //field need to save as 1.0 is a special source dest field(restore). 
        private Dictionary<string, SpecialFieldForConnector> mDestFieldsNeedSave;
        //store those fields delete by connector
        public Dictionary<string, SpecialFieldForConnector> mDeletedFieldsForConnector;
        private Dictionary<string, string> mConnectorSpecialContentType;
        private string mContentType;
        private string mContentTypeRef;
        private Dictionary<string, string> mDeleteContentTypeFromSource;
        //添加目的端content type scheme与content type id,when connector list deleted
        //and it will not get saved to files
        private string mDestConnectorContentTypeName;
        private string mDestConnectorContentTypeXML;
        private Dictionary<string, SpecialFieldForConnector> mDestContentTypesNeedSave;
        /// <summary>
        /// FirstVersionList, NewVersionList and NotDeleteList return the stored collections
        /// themselves, so a caller that adds or removes entries changes this object's state.
        /// </summary>
        public Dictionary<System.Guid, byte> FirstVersionList
        {
            get { return mFirstVersionList; }
        }
        public Dictionary<System.Guid, int> NewVersionList
        {
            get { return mNewVersionList; }
        }
        public ArrayList NotDeleteList
        {
            get { return mNotDeleteList; }
        }
        public bool IsSystemList
        {
            get { return mIsSystemList; }
        }
        public Dictionary<string, int> OldItemStrToNewId
        {
            get { return mOldItemStrToNewId; }
            set { mOldItemStrToNewId = value; }
        }
        public string NewTemplatePath
        {
            get { return mNewTemplatePath; }
        }
        public string OldTemplatePath
        {
            get { return mOldTemplatePath; }
        }
        public string RootFolderPath
        {
            get { return mRootFolderPath; }
        }
        /// <summary>
        /// Built by concatenation on each read. For example, a root folder path of "Lists/Tasks"
        /// gives "Lists/Tasks/Attachments", and a null root path gives just "/Attachments".
        /// </summary>
        public string AttachmentFolderPath
        {
            get { return mRootFolderPath + "/Attachments"; }
        }
        public string DefaultViewTitle
        {
            get { return mDefaultViewTitle; }
            set { mDefaultViewTitle = value; }
        }

        /// <summary>
        /// Fields and AveFields return the same mFields collection.
        /// </summary>
        public AveSPFieldCollection Fields
        {
            get { return mFields; }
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
            get
            {
                return mXmlFields;
            }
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
        /// <summary>
        /// Reads from mList on each call, so mList must be set first or the call throws a
        /// NullReferenceException.
        /// </summary>
        public override string FullPath
        {
            get { return mList.RootFolder.Url; }
        }
        public string OrigTitle
        {
            get { return this.mOrigTitle; }
        }
        public string OrigUrl
        {
            get { return this.mOrigUrl; }
        }
        public string DestUrl
        {
            get { return this.mDestUrl; }
        }
        /// <summary>
        /// Returns the stored SQL connection; the property neither opens nor checks it.
        /// </summary>
        public AveSqlConnection Connection
        {
            get { return mConn; }
        }
        #endregion
    }
}
