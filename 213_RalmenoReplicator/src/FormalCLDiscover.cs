using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Runtime.InteropServices;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Keeps separate DataTables for the change log, its hidden entries and hidden list items,
    /// alongside site, web and list detail trees.
    /// </summary>
    [AveVersion("$Revision: 112862 $")]
    public class FormalCLDiscover : FormalDiscoverBase
    {
        public Dictionary<Guid, DateTime> endPoint = new Dictionary<Guid, DateTime>();
        Dictionary<Guid, JobDetailList> mDetailTreeMapping;
        JobDetailList mSite;
        JobDetailList mWeb;
        JobDetailList mList;
        DataTable mDtChangeLog;
        DataTable mDtChangeLogHidden;
        DataTable mDtAllListHiddenItem;
        List<Guid> mListIDs;
        private string mSelectFolderPath = "";
        private List<string> mSelectFolderList = new List<string>();
        private List<string> mIgnoreWebDocs;

        #region Fields filter for list
        /// <summary>
        /// These start null. SPSite and SPWeb are IDisposable, so whoever opens one into these
        /// fields must dispose it.
        /// </summary>
        private Microsoft.SharePoint.SPSite mFilterSite = null;
        private Microsoft.SharePoint.SPWeb mFilterWeb = null;
        private Microsoft.SharePoint.SPList mFilterList = null;
        private bool mFilterEnable;
        #endregion

        /// <summary>
        /// the content Property change tree
        /// </summary>
        private List<JobDetailList> mSubTree = new List<JobDetailList>();
        /// <summary>
        /// the last node type be discovered
        /// </summary>
        private ContentItemType mLastNodeType;
        /// <summary>
        /// the change log start time.
        /// </summary>
        private DateTime mCLStartTime;
        /// <summary>
        /// the really discover time differ with the changelog time
        /// </summary>
        private DateTime mRealDiscoverTime = new DateTime(0);
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        private bool mIsFolderJob = false;
        private List<string> mDeletionFilter = new List<string>();
        /// <summary>
        /// A key can appear only once. Calling Add twice with the same key throws.
        /// </summary>
        private Dictionary<Guid, Guid> mGuidPairs = new Dictionary<Guid, Guid>();

        private List<string> mSystemUser = new List<string>();
        private string mAgentUser;
        //in case active item has trash flag
        private bool mSysDelFlag = false;
        /// <summary>
        /// Paired with mSysDelFlag above. Both start false.
        /// </summary>
        private bool mSysModFlag = false;
        //in case trash item has active flag
        private bool mAgeDelFlag = false;
        /// <summary>
        /// Paired with mAgeDelFlag above. Both start false.
        /// </summary>
        private bool mAgeModFlag = false;
        private List<string> mFilteredFolderFullPath = new List<string>();
    }
}
