/*
 * Holds the root of a SharePointObjectNode tree, connection strings keyed by Guid, and three
 * queries over the AllWebs table.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Replicator2010
{
    public class UrlAndGuidRelations
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private SharePointObjectNode mRelationRoot;
        private Dictionary<Guid, string> mConnectionStrs;//每个更次的URL 都有连接字符串
        /// <summary>
        /// Each query returns at most 500000 rows. In the other two, {0} is a format slot for a
        /// site ID inside quotes, and the last one selects webs from every other site.
        /// </summary>
        private string GetAllWebsCmd = "SELECT TOP 500000 Id, Title, FullUrl FROM AllWebs";
        private string GetAllWebsWithSpecifiedSiteIDCmd = "SELECT TOP 500000 Id, Title, FullUrl FROM AllWebs where siteId = '{0}' ";
        private string GetAllWebsWithExcludeSpecifiedSiteIDCmd = "SELECT TOP 500000 Id, Title, FullUrl FROM AllWebs where siteId <> '{0}' ";

    }
}
