/*
 * Derives from PreDiscoverBase and keeps two URL-to-Guid maps, one for sites in the current web
 * application and one for webs in the current site, both starting empty.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 116125 $")]
    public class PreliminaryDiscover : PreDiscoverBase
    {
        protected Dictionary<string, Guid> mSiteUrlAndSamllJobIdsInCurWebApp = new Dictionary<string, Guid>();
        protected Dictionary<string, Guid> mWebUrlAndSmallJobIdsInCurSite = new Dictionary<string, Guid>();
    }
}
