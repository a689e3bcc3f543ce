/*
 * Holds the per-web state for a SharePoint web while it is backed up or restored. It wraps the
 * SPWeb and SPSite, the owning AveSPSite, the SQL connection and the backup and restore streams.
 * It also keeps many maps that carry workflow, content type and event receiver ids from the
 * backed-up web to the ones created on the target. AveSPList builds its FullPath from this class's
 * FullPath, which is the web URL. Nested structs and the WebInfo class group the values read for
 * web settings, workflows, reusable content and field lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;
using System.Xml;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Publishing.Workflow;
using System.Security.Cryptography;
using Ralmeno.Log;
using Ralmeno.Common;
using System.Web.SessionState;
using Microsoft.SharePoint.Administration;
using Ralmeno.DriverLog;
using Microsoft.SharePoint.Workflow;
using System.Web;

namespace Ralmeno.AgentSP2007
{
    /// description:Web 对象
    /// date: 2008-08-29
    /// 
    /// version :1.0.0.0

    [AveVersion("$Revision: 103708 $")]
    public partial class AveSPWeb : AveSPObject, IDisposable
    {
        /// <summary>
        /// Groups one reusable content entry: its text, id, row ordinal, level and version.
        /// </summary>
        private struct ReusableContentStruct
        {
            public string ntext6;
            public int id;
            public int rowOrdinal;
            public int level;
            public int version;
        }

        #region 属性

        /// <summary>
        /// web dictionary<OldId,newId>
        /// </summary>
        public Dictionary<Guid, Guid> OldWorkflowIdToNewWorkflowId
        {
            // This returns the stored dictionary itself, so callers that add old-to-new workflow
            // id pairs update this web's map directly.
            get { return mOldWorkflowIdToNewWorkflowId; }
        }

        /// <summary>
        /// web 中的TaskList列表
        /// </summary>
        public List<Guid> OldWorkflowTaskListId
        {
            get { return mOldWorkflowTaskListId; }
        }

        /// <summary>
        /// web 中的HistoryList列表
        /// </summary>
        public List<Guid> OldWorkflowHistoryListId
        {
            get { return mOldWorkflowHistoryListId; }
        }

        /// <summary>
        /// The key is the new workflow id, and the value is a Hashtable of associations from a
        /// conflicting list.
        /// </summary>
        public Dictionary<Guid, Hashtable> NewWFIdToConflictListWFAss
        {
            get { return mNewWFIdToConflictListWFAss; }
        }

        public Dictionary<string, Guid> ConfictWfIdInDestination
        {
            get { return mConfictWfIdInDestination; }
        }

        /// <summary>
        /// The key is a workflow id, and the value is the document id of the item whose status
        /// changed.
        /// </summary>
        public Dictionary<Guid, int> WorkflowIdToChangedItemDocId
        {
            get { return mWorkflowIdToChangedItemDocId; }
        }

        
        #endregion

        #region 方法

        public bool DeleteDefaultList
        {
            set { mDeleteDefaultList = value; }
            get { return mDeleteDefaultList; }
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

        public Guid Id
        {
            get { return mId; }
        }

        public AveSPSite AveSite
        {
            get { return mAveSPSite; }
        }

        public Guid SiteId
        {
            // This reads the ID of mSite directly, so it throws if no site has been assigned yet.
            get { return mSite.ID; }
        }

        public string Name
        {
            get { return mName; }
        }

        public SPWeb SPWeb
        {
            get { return mWeb; }
        }

        public SPSite SPSite
        {
            get { return mSite; }
        }

        public AveSPMembers SPMembers
        {
            get { return mSPMembers; }
        }

        public override string FullPath
        {
            // The web URL is the base path that child lists append their names to.
            get { return mWeb.Url; }
        }
        #endregion

        #region 变量

        private const int headerLength = 12;

        static EvtaBex mLog;

        public AveSPSite mAveSPSite;

        private AveSPMembers mSPMembers;

        private SPWeb mWeb;

        Guid mId;

        string mName;

        public Guid mScopeId;

        private AveSqlConnection mConn;

        Hashtable mRoleDefs;

        /// <summary>
        /// The key pairs a Guid with a byte, and the value is the cached string for that pair.
        /// </summary>
        Dictionary<KeyValuePair<Guid, byte>, string> mWebPartCache;

        /// <summary>
        /// The key is a content type id, and the value is a Hashtable of values for that web
        /// content type.
        /// </summary>
        Dictionary<SPContentTypeId, Hashtable> mWebContentTypes;

        /// <summary>
        /// web dictionary <OldId,newId>
        /// </summary>
        Dictionary<Guid, Guid> mOldWorkflowIdToNewWorkflowId = new Dictionary<Guid, Guid>();

        /// <summary>
        /// web 中的TaskList列表
        /// </summary>
        List<Guid> mOldWorkflowTaskListId = new List<Guid>();

        /// <summary>
        /// web 中的HistoryList列表
        /// </summary>
        List<Guid> mOldWorkflowHistoryListId = new List<Guid>();

        /// <summary>
        /// 列表中有workflow的列表ID
        /// </summary>
        public List<Guid> mHasWorkflowsListId = new List<Guid>();       
        
        /// <summary>
        /// 标志是否恢复Workflow实例
        /// </summary>
        public bool restoreInstance = false; 
        
        #region Reconfigure NoCode Workflow

        private List<string> mNoCodeWorkflowLists;

        #endregion

        /// <summary>
        /// The key is an event receiver Guid from the backup, and the value is the Guid created for
        /// it on the target.
        /// </summary>
        public Dictionary<Guid, Guid> OldGuidToNewGuidInEventReceivers = new Dictionary<Guid, Guid>();
                
        /// <summary>
        ///存放冲突的列表上的workflowAss
        /// </summary>
        private Dictionary<Guid, Hashtable> mNewWFIdToConflictListWFAss = new Dictionary<Guid, Hashtable>();
        /// <summary>
        /// 存放生成 ccr 文件的相关信息
        /// </summary>
        public List<string> reconfigWorkflowNames = new List<string>();

        //存放备份到的工作流ID 和 目标的工作流的ID，key为备份到工作流ID，value为目标Web上匹配工作流的ID
        private Dictionary<string, Guid> mConfictWfIdInDestination = new Dictionary<string, Guid>();

        //for itemstatus
        /// <summary>
        /// save the completed status items to mItemCompleted
        /// </summary>
        public List<Guid> mItemWorkflowCompletedIdList = new List<Guid>();

        /// <summary>
        /// save the inprogress status items to mItemInprogress
        /// </summary>
        public List<Guid> mItemWorkflowInProgressIdList = new List<Guid>();

        /// <summary>
        /// listId_itemDocId
        /// </summary>
        private Dictionary<Guid, int> mWorkflowIdToChangedItemDocId = new Dictionary<Guid, int>();

        /// <summary>
        /// 存儲sourecContenttypeId和生成的新的contenttypeId的对照关系，key为备份出来的contenttypeId，value为新生成的contenttypeId
        /// </summary>
        public Dictionary<SPContentTypeId, SPContentTypeId> mOldContenttypeIdToTheNewId = new Dictionary<SPContentTypeId, SPContentTypeId>();

        //mark，是否恢复了Web级的workflowAssociationEntity
        public bool mHadRestoredWebWorkflowAssociation = false;

        //records the auto-startup workflow association with list.
        public Dictionary<Guid, string> mAutoStartWorkflowAssoInList = new Dictionary<Guid, string>();

        /// <summary>
        /// This holds the web settings that were read, grouped in one WebInfo object.
        /// </summary>
        private WebInfo mWebInfo;

        BackupStream mSender;
        RestoreStream mReceiver;

        bool mDeleteDefaultList;

        /// <summary>
        /// There are two master page URLs for the web and two temporary ones.
        /// </summary>
        string mWebMasterUrl;
        string mWebCustomerMasterUrl;
        string mTmpMasterUrl;
        string mTmpCustomerMasterUrl;

        private SPSite mSite;

        string mScope;

        /// <summary>
        /// needRestore and needListRestore are public and default to false.
        /// </summary>
        public bool needRestore;
        public bool needListRestore;

        /// <summary>
        /// These three permission collections are public and stay null until assigned.
        /// </summary>
        public List<Hashtable> ListRoleHashTable;
        public Hashtable ListPermHashTable;
        public List<Hashtable> ListRoleAssignmentsHashTable;

        /// <summary>
        /// This is the source web's language id, kept as a uint like WebInfo.LCID.
        /// </summary>
        private uint WebSrcLanguageId;
        #endregion

        #region For Workflow Sinlger Item Restore
        /// <summary>
        /// This group of fields supports restoring workflow data for single items.
        /// </summary>
        private XmlDocument mListFieldXml;
        /// <summary>
        /// mXmlPrefix starts as "Where_Workflow_".
        /// </summary>
        private string mXmlPrefix = "Where_Workflow_";

        private List<TempAveField> mListFieldCache;

        /// <summary>
        /// Each entry holds a field's id, internal name and title.
        /// </summary>
        private struct TempAveField
        {
            public Guid id;
            public string name;
            public string title;
        }

        #endregion

        /// <summary>
        /// This class is sealed and private to AveSPWeb. It holds settings captured for one web,
        /// including its name, title, template, language, theme, navigation and permission
        /// inheritance flags, the old web id and the fields XML node.
        /// </summary>
        private sealed class WebInfo
        {
            public bool isPublishingWeb;
            public string Name;
            public string Title;
            public string Description;
            public uint LCID;
            public string WebTemplate;
            public bool HasUniqueRoleAssignments;
            public bool HasUniqueRoleDefinitions;
            public string Theme;
            public bool QuickLaunchEnabled;
            public bool UserSharedNav;
            public bool AllowUnsafeUpdate;
            public Guid OldWebId;
            public XmlNode FieldsXmlNode;
            private XmlDocument xdoc;
            public bool isRootWeb;
        }

        /// <summary>
        /// This struct is protected so derived classes can use it. It links a workflow and its
        /// template to a list item, identified by both its Guid and its document id.
        /// </summary>
        protected struct WorkflowDataStruct
        {
            public Guid workflowId;
            public Guid templateId;
            public Guid listId;
            public Guid itemGuid;
            public int itemDocId;
        }

        /// <summary>
        /// This struct identifies one workflow instance by its instance id, template id, list id
        /// and item id.
        /// </summary>
        protected struct WorkflowInstanceStruct
        {
            public Guid mInstanceId;
            public Guid mTemplateId;
            public Guid mListId;
            public int mItemId;
        }

        public void Dispose()
        {
        }
    }
}
