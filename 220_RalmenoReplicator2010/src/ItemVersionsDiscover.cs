using Ralmeno.Replicator;
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Real comparison has been completed so far, then(The ID of all the items to get the list of Primary object for the future Send)
    /// This DiscoverV2 class is responsible for the Primary versions of the discovery, get secondary ItemId,
    /// Then sends information to the secondary versions of operations to request the version of the discovery Item using the HTTP protocol,
    /// Versions of the results will be Discover get secondary information using the begind function calls AsyncDiscoverResult(),
    /// Versions of the values and then save a comparison operation to.
    /// </summary>
    [AveVersion("$Revision: 117573 $")]
    public class ItemVersionsDiscover : DiscoverBaseV2, IDisposable
    {
        /// <summary>
        /// The class is IDisposable, so callers should wrap it in using or call Dispose when
        /// discovery ends.
        /// </summary>
        private List<JobDetailList> mJobDetails;
        private ReplicatorFullPathUtility mFullPathUtility;
        /// <summary>
        /// Uses the default string comparer, so lookups are ordinal and case-sensitive. Path text
        /// must match exactly.
        /// </summary>
        private Dictionary<string, DocEntity> mAllDocsCache;
        private Dictionary<int, ItemVersionInfoColl> mAllUserDataCache;
        /// <summary>
        /// A non-generic Hashtable: keys and values come back as object and need casts.
        /// </summary>
        private Hashtable mImageList;
        /// <summary>
        /// Written Mapping.Mapping because a namespace named Mapping is also in scope, so the bare
        /// name would be ambiguous.
        /// </summary>
        private Mapping.Mapping mapping;

        /// <summary>
        /// Current site JobDetailList Record
        /// </summary>
        protected JobDetailList mCurSiteJob;

        /// <summary>
        /// Current Web JobDetailList Record
        /// </summary>
        protected JobDetailList mCurWebJob;

        /// <summary>
        /// Current List of JobDetailList Record
        /// </summary>
        protected JobDetailList mCurListJob;
    }
}
