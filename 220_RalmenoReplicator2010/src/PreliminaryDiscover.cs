/*
 * Preliminary discovery over DiscoverBase that tracks the current web application and site nodes,
 * a web URL to small job Guid map, and the output small jobs.
 */
using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    [AveVersion("$Revision: 103701 $")]
    public class PreliminaryDiscover : DiscoverBase
    {
        protected NodeItem mCurWebAppItem;
        protected NodeItem mCurSiteItem;
        protected Dictionary<string, Guid> mWebUrlAndSmallJobIdsInCurSite;
        public List<SmallJobIndex> OutputSmallJobs;
    }
}
