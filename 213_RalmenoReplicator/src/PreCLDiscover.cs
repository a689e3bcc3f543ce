/*
 * Preliminary discoverer based on PreDiscoverBase. It keeps the web application entity, the
 * changed site, changed webs and list entities keyed by Guid, and a JobDetailList change tree. It
 * also records the start time, the last node type, a flag for whether the last run was full,
 * per-Guid end times, and maps from site and web URLs to small job ids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;

using System.Data.SqlClient;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 116125 $")]
    public class PreCLDiscover : PreDiscoverBase
    {
        WebAppEntity mWebAppEntity;
        SiteEntity mChangeSite;
        Dictionary<Guid, WebEntity> mChangeWebs;
        List<JobDetailList> mChangeTree;
        DateTime mCLStartTime;
        ContentItemType mLastNodeType;
        public bool mLastIsFull = false;
        public Dictionary<Guid, DateTime> endPoint = new Dictionary<Guid, DateTime>();
        WebEntity WebLevelEntity;
        Dictionary<Guid, ListEntity> mCListEntitys;
        protected Dictionary<string, Guid> mSiteUrlAndSamllJobIdsInCurWebApp = new Dictionary<string, Guid>();
        protected Dictionary<string, Guid> mWebUrlAndSmallJobIdsInCurSite = new Dictionary<string, Guid>();
    }
}
