/*
 * Declares two plain records. AveMappingItem pairs a name and a type with two further name
 * strings. AveHoldItem locates one held list item by name and Guid at each level (site, web, list,
 * folder), along with its path, row id, version, server-relative URL and connection string.
 */
using System;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Ralmeno.FileTransfer;
using Ralmeno.Common.SQL;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2010
{
    class AveMappingItem
    {
        public string Name;
        public string Type;
        public string ManageName;
        public string SSPName;
    }

    /// <summary>
    /// HoldItemComparer sorts these records on the site, web, list and folder strings.
    /// </summary>
    class AveHoldItem
    {
        public string site;
        public Guid siteId;
        public string web;
        public Guid webId;
        public string list;
        public Guid listId;
        public string folder;
        public SPListItem item;
        public Guid itemId;
        public string fullPath;
        public string rowId;
        public string version;
        public string serverRelativeUrl;
        public string dbConnectionString;
    }
}
