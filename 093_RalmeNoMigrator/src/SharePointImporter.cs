using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Data.SqlClient;

namespace RalmeNo.Migrator
{
    public class SharePointImporter
    {
        protected SPWeb m_TargetSPWeb;
        public SPList m_TargetSPList;
        /// <summary>
        /// Any SPSite and SPWeb this class opens itself must be disposed to release their unmanaged
        /// resources.
        /// </summary>
        protected SPSite m_TargetSPSite;
        public SPFolder m_TargetSPFolder;
        protected SPListItem m_TargetFolder;
        protected SPView m_TargetSPView;
        protected SPFileCollection m_TargetSPFileCollection;
        protected SPListItemCollection m_TargetSPListItemCollection;
        protected PropertyMapper sMapper;
        /// <summary>
        /// Defaults to 1000; subclasses can change it because it is protected.
        /// </summary>
        protected int m_MaxItemPerList = 1000;
        protected EvtaBex mLog;
        protected bool bDocumentType = true;
        protected Hashtable ListItemName = null;
        protected Hashtable ListItemExId = null;
        protected List<ListFileItem> mItemInList = null;
        protected Hashtable LinkExID = null;
        /// <summary>
        /// One Random per importer. On .NET Framework, Random instances created in quick succession
        /// can share a time-based seed and repeat the same sequence.
        /// </summary>
        protected Random rnd = new Random();
        /// <summary>
        /// For log item help
        /// </summary>
        protected SqlConnection mConn;
        protected SqlCommand mCmd;
        /// <summary>
        /// For log created time and modified time in reports.
        /// </summary>
        protected ListItemInfo mItemInfo;
        /// <summary>
        /// For logging the data id in list item memo table
        /// </summary>
        protected Guid mListId;
        protected Guid mSiteId;
        public string currentFolderUrl;
        private Hashtable m_hDisplayNameType = null;
        /// <summary>
        /// A non-generic SortedList, so keys and values are object, and adding a duplicate key
        /// throws.
        /// </summary>
        protected SortedList mContentTypeFlag = new SortedList(); //add for new content//type flags
        protected SPContentType mCurrentSPContentType = null;
        protected Hashtable mFieldCollection;
        protected ContentFieldChange mContentFieldChange;
        protected string mFolderUrl;
        /// <summary>
        /// These use the default comparer, so keys are ordered culture-sensitively, and Add throws
        /// on a duplicate key.
        /// </summary>
        private SortedList<string, DiscussionItemHandle> m_arrayDiscussion = new SortedList<string, DiscussionItemHandle>();
        private SortedList<string, DiscussionItemHandle> m_arrayMessageFamilyFathers = new SortedList<string, DiscussionItemHandle>();
        private SortedList<string, DiscussionItemHandle> m_arrayMessageFamilySons = new SortedList<string, DiscussionItemHandle>();
        private JobConfigInfo mJobConfigInfo = null;
        private GlobalConfiguration mGlobalConfig = null;
        private ItemPostAction mItemPostAction;
        private PFJobResult mJobResult;
        private bool mListOrigEnableVersionState;
        private string mListTemplateTypeForTestRun;
        private bool mFirstLog = true;
        /// <summary>
        /// It contains the info about the parent folder of the current discussion item.
        /// Key is discussion folder's thread index. Value is the info about the discussion.
        /// </summary>
        public SortedList<string, DiscussionBoardParentFolderInfo> mTpID_BoardInfo = new SortedList<string, DiscussionBoardParentFolderInfo>();
        private SortedList<string, SPListItem> mDiscussionBoardFolders = new SortedList<string, SPListItem>();
        /// <summary>
        /// Keyed by string with case-sensitive default comparison; the indexer throws on a missing
        /// key.
        /// </summary>
        private Dictionary<string, SPContentTypeId> mProcessedContentTypes = new Dictionary<string, SPContentTypeId>();
        public bool mDisableOverwrite = false;
        /// <summary>
        /// List.Contains is a linear scan, so checks take longer as more list ids are recorded.
        /// </summary>
        public List<Guid> ProcessedACLListGuid = new List<Guid>();
        /// <summary>
        /// The key is the fully qualified permission string.
        /// </summary>
        static Dictionary<string, bool> mOurAddedAssignment = new Dictionary<string, bool>();
    }
}
