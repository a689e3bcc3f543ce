/*
 * Shared state for preliminary discovery over DiscoverBaseV2. It holds a single NodeItem path, a
 * map from web URL to small job Guid for the current site, the web IDs to retry, and the output
 * small jobs.
 */
using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator2010
{
    public class PreliminaryBaseDiscover : DiscoverBaseV2
    {
        protected const int SINGLE_PATH_MIN_ITEM_COUNT = 3;
        /// <summary>
        /// The index constants run from 0 to 3, going from web application down to list.
        /// </summary>
        protected const int WEBAPP_INDEX = 0;
        protected const int SITE_INDEX = 1;
        protected const int WEB_INDEX = 2;
        protected const int LIST_INDEX = 3;
        protected List<NodeItem> mSinglePath;
        protected Dictionary<string, Guid> mWebUrlAndSmallJobIdsInCurSite;
        protected List<Guid> mRetryWebIds;

        /// <summary>
        /// Output small jobs
        /// </summary>
        public List<SmallJobIndex> OutputSmallJobs;
    }
}
