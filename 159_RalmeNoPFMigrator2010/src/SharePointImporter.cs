/*
 * Holds the working state for writing into a SharePoint target. This includes the current site,
 * web, list, folder and view with their item and file collections, and a SQL connection and
 * command. It also keeps lookup tables of item names and Exchange IDs, content type and field
 * data, and sorted lists tracking discussion items, board folders and processed content types.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using System.Collections;
using Ralmeno.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SharePoint.Utilities;


namespace RalmeNo.PFMigrator2010
{
    public class SharePointImporter
    {
        #region ---------------- members ------------------
        /// <summary>
        /// SPSite and SPWeb wrap unmanaged resources, so the code that opens them needs to dispose
        /// them.
        /// </summary>
        protected SPWeb m_TargetSPWeb;
        public SPList m_TargetSPList;
        protected SPSite m_TargetSPSite;
        public SPFolder m_TargetSPFolder;
        protected SPListItem m_TargetFolder;
        protected SPView m_TargetSPView;
        protected SPFileCollection m_TargetSPFileCollection;
        protected SPListItemCollection m_TargetSPListItemCollection;

        /// <summary>
        /// The max items in a list. 
        /// It must be different from the one in the configuration file.
        /// </summary>
        protected int m_MaxItemPerList = 0;

        /// <summary>
        /// keep a instance mapping to check whether the comment has inline image.
        /// </summary>
        protected PropertyMapper sMapper;

        /// <summary>
        /// write log
        /// </summary>
        protected EvtaBex mLog;

        protected bool bDocumentType = false;

        protected Hashtable ListItemName;

        protected Hashtable ListItemExId;

        protected List<ListFileItem> mItemInList;

        protected Hashtable LinkExID;

        /// <summary>
        /// One shared Random avoids the repeated sequences that separate instances created within
        /// the same clock tick can produce on .NET Framework.
        /// </summary>
        protected Random rnd = new Random();

        /// <summary>
        /// The connection must be closed or disposed for it to return to the pool.
        /// </summary>
        protected SqlConnection mConn;
        protected SqlCommand mCmd;

        protected ListItemInfo mItemInfo;

        protected Guid mListId;
        protected Guid mSiteId;

        public string currentFolderUrl;
        private Hashtable m_hDisplayNameType = null;

        /// <summary>
        /// SortedList keeps its keys ordered and throws if Add is given a duplicate key.
        /// </summary>
        protected SortedList mContentTypeFlag = new SortedList();
        protected SPContentType mCurrentSPContentType;

        protected Hashtable mFieldCollection;
        protected ContentFieldChange mContentFieldChange;

        protected string mFolderUrl;
        /// <summary>
        /// All three discussion tables are keyed by string and created empty with each importer.
        /// </summary>
        private SortedList<string, DiscussionItemHandle> m_arrayDiscussion = new SortedList<string, DiscussionItemHandle>();
        private SortedList<string, DiscussionItemHandle> m_arrayMessageFamilyFathers = new SortedList<string, DiscussionItemHandle>();
        private SortedList<string, DiscussionItemHandle> m_arrayMessageFamilySons = new SortedList<string, DiscussionItemHandle>();
        private JobConfigInfo mJobConfigInfo;
        private GlobalConfiguration mGlobalConfig;
        private ItemPostAction mItemPostAction;
        private PFJobResult mJobResult;
        private bool mListOrigEnableVersionState = false;
        private string mListTemplateTypeForTestRun;
        private bool mFirstLog = true;
        private string configPath;
        /// <summary>
        /// Public and created empty, so callers can look up board info by key right after
        /// construction.
        /// </summary>
        public SortedList<string, DiscussionBoardParentFolderInfo> mTpID_BoardInfo = new SortedList<string, DiscussionBoardParentFolderInfo>();
        private SortedList<string, SPListItem> mDiscussionBoardFolders = new SortedList<string, SPListItem>();
        /// <summary>
        /// Add throws on a duplicate key, while the indexer replaces the existing value.
        /// </summary>
        private Dictionary<string, SPContentTypeId> mProcessedContentTypes = new Dictionary<string, SPContentTypeId>();
        /// <summary>
        /// Static and not initialized here, so it is null until assigned, and then every importer
        /// instance shares it.
        /// </summary>
        private static Dictionary<string, bool> mOurAddedAssignment;
        public bool mDisableOverwrite;

        /// <summary>
        /// Not initialized here, so it stays null until something assigns a list.
        /// </summary>
        public List<Guid> ProcessedACLListGuid;
        #endregion
    }
}
