using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// The formal discover for confict list
    /// </summary>
    public class FormalCLDiscoverV2 : DiscoverBaseV2
    {
        /// <summary>
        /// Failed job records collect here, apart from the four current-level records below.
        /// </summary>
        protected List<JobDetailList> mFailedJob;

        /// <summary>
        /// One current JobDetailList per level: web application, site, web and list.
        /// </summary>
        protected JobDetailList mCurWebAppJob;

        protected JobDetailList mCurSiteJob;

        protected JobDetailList mCurWebJob;

        protected JobDetailList mCurListJob;

        protected SmallJobIndex mSmallJobIndex;

        /// <summary>
        /// Event cache buffer, if the Web object to obtain event qualification, cache event information
        /// </summary>
        protected class EventCacheBuffer
        {
            /// <summary>
            /// None of these fields has an initializer, so a new buffer holds nulls.
            /// ListInformation uses DiscoverListInfo rather than a nested list type.
            /// </summary>
            public List<DocEntity> Documents;
            public List<EventDeleteItem> DeletedItems;
            public Dictionary<int, List<DocEntity>> Attachments;
            public DiscoverListInfo ListInformation;
        }

        /// <summary>
        /// Web-level cache, the cache first event data, according to the SmallJob return failure after clear it
        /// </summary>
        protected Dictionary<Guid, EventCacheBuffer> mWebLevelEventCacheBuffer;
    }
}
