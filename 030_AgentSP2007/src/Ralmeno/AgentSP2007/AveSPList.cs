/*
 * Holds the per-list state used while a SharePoint list is backed up or restored. It carries the
 * list's identity, its owning AveSPWeb and SPList, the SQL connection and the backup and restore
 * streams. It also keeps field and content type collections in both object and XML form, plus maps
 * that track item versions. A separate group of fields records whether the source and destination
 * are connector lists and how their differing fields and content types are filtered. It also
 * caches fields, content types and view data that need to be saved or repaired. Most properties
 * return the stored reference itself, so callers read and change the same instances the list
 * holds.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using System.IO;
using System.Collections;
using Microsoft.SharePoint.Utilities;
using System.Xml;
using Microsoft.SharePoint.WebPartPages;
using System.Runtime.InteropServices;
using Microsoft.SharePoint.Publishing.WebControls;
using Microsoft.SharePoint.Publishing.Workflow;
using Microsoft.SharePoint.WebControls;
using Ralmeno.Log;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Ralmeno.DriverLog;

namespace Ralmeno.AgentSP2007
{
    /// description:列表對象
    /// date: 2008-8-25

    [AveVersion("$Revision: 113037 $")]
    public class AveSPList : AveSPObject
    {
        #region 属性

        /// <summary>
        /// This returns the list's own dictionary rather than a copy, so entries a caller adds or
        /// removes change this list's state.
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

        /// <summary>
        ///是否為系統列表
        /// </summary>
        public bool IsSystemList
        {
            get { return mIsSystemList; }
        }

        /// <summary>
        /// 數據保存的目錄
        /// </summary>
        public string RootFolderPath
        {
            get { return mRootFolderPath; }
        }
        /// <summary>
        /// The result is derived from the inherited data size. For any size of 0 or less it is
        /// null.
        /// </summary>
        public string AttachmentFolderPath
        {
            get
            {
                if (mDataSize > 0)
                {
                    // CreateDirectory makes the "rootfolder" subfolder if it is missing and reuses
                    // it if it exists, but only that level is created. For a root path R the
                    // result is R\rootfolder\Attachments, and that last folder is not created
                    // here. A null root path makes Path.Combine throw.
                    return Path.Combine(Directory.CreateDirectory(Path.Combine(mRootFolderPath, "rootfolder")).FullName, "Attachments");
                }
                return null;
            }
        }

        /// <summary>
        /// Web中默認視圖的Title
        /// </summary>
        public string DefaultViewTitle
        {
            set { mDefaultViewTitle = value; }
            get { return mDefaultViewTitle; }
        }

        /// <summary>
        /// Fields and AveFields both return the same mFields collection.
        /// </summary>
        public AveSPFieldCollection Fields
        {
            get { return mFields; }
        }

        /// <summary>
        /// 列表名
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        public AveXmlContentTypeCollection AveXmlContentTypes
        {
            get { return mXmlContentTypes; }
        }

        /// <summary>
        /// 列表Id
        /// </summary>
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
        /// <summary>
        /// 所屬web
        /// </summary>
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

        /// <summary>
        /// Sender and Receiver are set elsewhere in the class and stay null until then.
        /// </summary>
        public BackupStream Sender
        {
            get { return mSender; }
        }
        public RestoreStream Receiver
        {
            get { return mReceiver; }
        }
        #endregion

        #region 方法

        public override string FullPath
        {
            // This joins the owning web's FullPath, which is the web URL, with the list name. A
            // web path W and the name Docs give W/Docs. It throws if mAveSPWeb is null.
            get { return string.Format("{0}/{1}", mAveSPWeb.FullPath, mName); }
        }
        public string OrigTitle
        {
            get { return mOrigTitle; }
        }
        public AveSqlConnection Connection
        {
            get { return mConn; }
        }
        #endregion
        
        public class SpecialContentTypeForConnector
        {
            string mName = string.Empty;
            public string Name { get { return mName; } }            
            string mId;
            string mXmlInTpContentTypes;
        }

        /// <summary>
        /// Describes one field tracked for connector list restore. Its setters fill in the column
        /// name, row ordinal, static name, field XML and id after construction.
        /// </summary>
        public class SpecialFieldForConnector
        {
            string mInnerName = string.Empty;
            public string InnerName { get { return mInnerName; } }
            string mColName;
            public string ColName { get { return mColName; } set { mColName = value; } }
            /// <summary>
            /// The default of int.MaxValue marks a row ordinal that has not been assigned yet.
            /// </summary>
            int mRowOrdinal = int.MaxValue;
            public int RowOrdinal { get { return mRowOrdinal; } set { mRowOrdinal = value; } }
            string mStaticName;
            public string StaticName { get { return mStaticName; } set { mStaticName = value; } }
            string mXmlInTpFields;
            public string XmlInTpFields { get { return mXmlInTpFields; } set { mXmlInTpFields = value; } }
            /// <summary>
            /// Guid.Empty means no id has been set.
            /// </summary>
            Guid mId = Guid.Empty;
            public Guid Id { get { return mId; } set { mId = value; } }
        }
        /// <summary>
        /// The numeric values are fixed, so they can be compared directly with numeric template
        /// values.
        /// </summary>
        public enum ConnectorListType
        {
            None = 0,
            Content = 30000,//TemplateFeatureId of picture library is 00bfea71-2063-4f23-95ac-603d9d48d066 ,and if a list based on picture library is based on 
            //custom list template,it's TemplateID = 30000 .Same as document library
            Media = 32888
        }
        //用於restore list 過濾field的方式
        public enum FieldsRestoreFilterLogic
        {
            AllSource = 0,//不對fieldCollection做任何filter
            DestConnectorSourceNoConflict = 1, //connector 只保留dest中特有的Connector field，List template 只保留source中存在但dest中不存在的field
            DestAllSourceNoConflict = 2//只保留source中存在但dest中不存在的field
        }
        /// <summary>
        /// The nine values are combinations of the normal, content and media list kinds.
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
        /// <summary>
        /// A new instance starts as AllNormal until restore logic changes it.
        /// </summary>
        public connectorType currListType = connectorType.AllNormal;//當前列表為：普通列表、內容列表或者媒體列表

        #region 变量
        /// <summary>
        /// One logger is shared by all AveSPList instances, created when the type is first used.
        /// </summary>
        static EvtaBex mLog = EvtaBexManager.Instance.GetEvtaBex(typeof(AveSPList));

        public AveSPWeb mAveSPWeb;

        private SPList mList = null;

        public Guid mScopeId;

        string mName;

        private AveSqlConnection mConn = null;

        /// <summary>
        /// The key is a Guid, and the value is an int version number for that entry.
        /// </summary>
        Dictionary<Guid, int> mNewVersionList = new Dictionary<Guid, int>();

        Dictionary<Guid, byte> mFirstVersionList = new Dictionary<Guid, byte>();

        public Hashtable EventReceiverSink = null;


        Guid mId;
        Guid mOldListId;

        string mTitle;

        /// <summary>
        /// The collection starts empty and is exposed through NotDeleteList.
        /// </summary>
        ArrayList mNotDeleteList = new ArrayList();

        public Dictionary<string, string> mOldNvarcharToNewNvarcharForWorkflow;
        public List<Int32> mOldItemIdOfDestinationList;
        public List<String> mFieldDisplayNameList;

        public List<SPContentType> desContenttypesWithWorkflow;
        public SPContentTypeCollection desContenttypes;
        public Dictionary<String, List<String>> desContenttypeAndItsFields;

        XmlDocument mListProperty = null;

        #region 变量(ticket:66759)
        /// <summary>
        /// 用于当备份单个容器时，该容器上的权限将被记录在mSender中，剩下没备份的权限中包含下级未备份的对象，在恢复时，需将单次备份的权限和未备份的集合merge在一起到target上
        /// </summary>
        bool mHasUniqueRoleAssignments = false;
        #endregion
        BackupStream mSender;
        RestoreStream mReceiver;

        /// <summary>
        /// 列表数据存放的目录
        /// </summary>
        string mRootFolderPath;

        string mDefaultViewTitle = string.Empty;

        string mTemplatePath;

        /// <summary>
        /// content type XML: Name and ID
        /// </summary>
        Hashtable mContentTypeTemplate;

        bool mIsSystemList = false;
        //是否在Quick Launch中显示
        bool mListOnQuickLaunch = false;
        /// <summary>
        /// The field collection of the list.
        /// </summary>
        AveSPFieldCollection mFields;

        AveXmlFieldCollection mXmlFields;

        /// <summary>
        /// The content type collection of the list.
        /// </summary>
        AveSPContentTypeCollection mContentTypes;

        AveXmlContentTypeCollection mXmlContentTypes;
        #endregion

        string mOrigTitle = string.Empty;

        //用于对template列表的描述
        public string sTemplateUrl;
        public string dTemplateUrl;

        #region for Connector list restore to fix Bug 65154 and 63646.

        public bool mSourceIsConnectorList = false;
        public bool mDestIsConnectorList = false;//is dest conflict Connector , same as the above variable.
        public ConnectorListType mSourceConnectorListType = ConnectorListType.None;
        public ConnectorListType mDestConnectorListType = ConnectorListType.None;

        /// <summary>
        /// With AllSource, the default, the field collection is not filtered. The other values only
        /// take effect once they are assigned during a connector or template restore.
        /// </summary>
        private FieldsRestoreFilterLogic mFieldsRestoreFilterLogic = FieldsRestoreFilterLogic.AllSource;//用于标识connector list 和  list template的恢复时差异field的处理方式

        
        public Hashtable listViewHT = new Hashtable();//用于保存列表的视图的NVARCHAR，主要用于“content connector列表”和“media connector列表”在恢复之后repair view
        public Hashtable listValidBaseViewID = new Hashtable();//用于保存“xml in TP_BaseViewID=0”视图的的ID，主要用于列表chose a view

        private List<string> mContentLibrarySpecialFields = new List<string>();

        //为了saveSourceFields for connector还专门弄这两个List是因为CreateSitePhysicalPath中会save source fields，而此时connector list content type还没有恢复
        List<string> mMediaLibrarySpecialFields = new List<string>();

        /// <summary>
        /// The key is a string name and the value is the field's details. The entries are
        /// destination fields kept so they can be saved later.
        /// </summary>
        Dictionary<string, SpecialFieldForConnector> mDestFieldsNeedSave = new Dictionary<string, SpecialFieldForConnector>();
        /// <summary>
        /// The entries are fields deleted during connector handling. This dictionary is public so
        /// other restore code can read it.
        /// </summary>
        public Dictionary<string, SpecialFieldForConnector> mDeletedFieldsForConnector = new Dictionary<string, SpecialFieldForConnector>();
        Dictionary<string, string> mConnectorSpecialContentType = new Dictionary<string, string>();//用于缓存connector list的content type集合，这样就不用将content type逐个save而是save整个集合，但也造成了一定的冗余现象
        /// <summary>
        /// mContentType and mContentTypeRef start as empty strings rather than null.
        /// </summary>
        string mContentType = string.Empty;
        string mContentTypeRef = string.Empty;
        /// <summary>
        /// The key and value are both strings, naming content types that were backed up but must be
        /// removed on restore.
        /// </summary>
        Dictionary<string, string> mDeleteContentTypeFromSource = new Dictionary<string, string>();    //用于缓存被备份了，但是却是不该备份的那部份content type
        Dictionary<string, SpecialFieldForConnector> mDestContentTypesNeedSave = new Dictionary<string, SpecialFieldForConnector>();//用于缓存dest content type集合，主要是为了恢复prop xml到正常状态

        #endregion
    }


}
