/*
 * Builds an in-memory BackupNode tree of the local SharePoint farm. DiscoverFarmComponents walks
 * the farm's web applications and their content databases and creates each node through NewNode,
 * which links it to its parent and derives its path; the result stays in RootNode for callers such
 * as BackupTreeUtility to serialize.
 */
using Ralmeno.Common;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Sms
{
    [AveVersion("$Revision: 111890 $")]
    public class FarmDiscovery
    {
        private EvtaBex mLog;

        public BackupNode RootNode;

        private bool IsSpSearch;

        private List<string> siteExcludeList;

        private List<string> siteIncludeList;

        private bool ExpendToSite;

        /// <summary>
        /// Builds RootNode: the farm, its web applications with their content databases, and the
        /// shared services node when the MOSS administration is installed.
        /// </summary>
        public void DiscoverFarmComponents(bool isMOSSAdminInstalled)
        {
            SPFarm farm = SPFarm.Local;
            // Each call replaces RootNode with a fresh tree; the farm node uses the ConfigDatabase
            // type and carries the farm Id, as every node below it does.
            RootNode = NewNode(null, TypeIds.ConfigDatabase, farm.Name, farm.Id);

            BackupNode webApps = NewNode(RootNode, TypeIds.WebApplications, "Web Applications", farm.Id);
            foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
            {
                BackupNode webAppNode = NewNode(webApps, TypeIds.WebApplication, webApp.Name, farm.Id);
                foreach (SPContentDatabase db in webApp.ContentDatabases)
                {
                    BackupNode dbNode = NewNode(webAppNode, TypeIds.ContentDatabase, db.Name, farm.Id);
                    // Only content database nodes get ContentDBID, the database Guid as a string.
                    dbNode.ContentDBID = db.Id.ToString();
                }
            }

            if (isMOSSAdminInstalled)
            {
                NewNode(RootNode, TypeIds.SharedServiceAdministration, FarmUtility.SharedServiceName, farm.Id);
            }
        }

        /// <summary>
        /// FullPath joins names with a slash: a farm named F with web application W and database D
        /// gives F/Web Applications/W/D. Adding a child refreshes the parent's ChildrenCount and
        /// sets CanExpand, so leaf nodes keep CanExpand false.
        /// </summary>
        private BackupNode NewNode(BackupNode parent, TypeIds typeId, string name, System.Guid farmId)
        {
            BackupNode node = new BackupNode();
            node.TypeId = typeId;
            node.Name = name;
            node.Title = name;
            node.FarmId = farmId;
            node.FullPath = parent == null ? name : parent.FullPath + "/" + name;
            node.Children = new List<BackupNode>();
            node.Parent = parent;
            if (parent != null)
            {
                parent.Children.Add(node);
                parent.ChildrenCount = parent.Children.Count;
                parent.CanExpand = true;
            }
            return node;
        }
    }
}
