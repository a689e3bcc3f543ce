using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Transferred by the dispatch method for rewriting real Discover, Primary end using the MappingUtility,
    /// backup side using OfflineUtility
    /// </summary>
    public interface IDiscoverUtility
    {
        /// <summary>
        /// Read-only. The Get*Tree methods below take and return this same NodeItems type.
        /// </summary>
        NodeItems NodeItems { get; }

        /// <summary>
        /// Determining whether the website needs to backup / restore (IsNeeded is treated as a solid website Restore) 
        /// </summary>
        /// <param name="site">the site object (Microsoft client calls)</param>
        /// <param name="siteFullUrl">Website's full path (Backup / Restore with software version URL added on)</param>
        /// <param name="filterLevel">Backup type</param>
        /// <returns>Returns true for the need to backup and restore</returns>
        bool CheckSite(SPSite site, string siteFullUrl, DiscoverFilterLevel filterLevel);

        /// <summary>
        /// Determining whether the Web object needs Backup / Restore (IsNeeded is treated as a solid website Restore)
        /// </summary>
        /// <param name="site">own site's SPSite object</param>
        /// <param name="webId">Web object ID</param>
        /// <param name="webFullUrl">Web object's full path (added with version URL)</param>
        /// <param name="webName">name of the Web object</param>
        /// <param name="filterLevel">Backup type for Backup</param>
        /// <returns>Returns true for the need for Backup and Restore needed</returns>
        bool CheckWeb(SPSite site, Guid webId, string webFullUrl, string webName, DiscoverFilterLevel filterLevel, ref bool excluded);

        /// <summary>
        /// Determining whether the list needs Backup / Restore (IsNeeded is treated as a solid website Restore) 
        /// </summary>
        /// <param name="site">own site's SPSite object</param>
        /// <param name="webName">name of the Web object</param>
        /// <param name="listFullUrl">List's full path (added with version URL)</param>
        /// <param name="listInfo">List information</param>
        /// <returns>Returns true for the need for Backup / Restore</returns>
        bool CheckList(SPSite site, string webName, string listFullUrl, DiscoverListInfo listInfo);

        /// <summary>
        /// Determining whether a secondary folder needs Backup / Restore (IsNeeded is treated as a solid website Restore)
        /// </summary>
        /// <param name="parentJobDetail">Parent folder's JobDetails record</param>
        /// <param name="subFolderName">sub-folder name</param>
        /// <returns>Returns true for the need to backup and restore</returns>
        bool CheckFolder(JobDetailList parentJobDetail, string subFolderName);

        /// <summary>
        /// Unlike the other Check methods, this one takes the SPList and the job record directly
        /// instead of paths or names.
        /// </summary>
        bool CheckListItem(SPList list, JobDetailList detail);

        /// <summary>
        /// Whether all sub-sites are included
        /// </summary>
        bool IncludeAllSubSite { get; }

        /// <summary>
        /// Read-only with no setter, so the side is fixed by each implementation.
        /// </summary>
        bool IsPrimary { get; }

        /// <summary>
        /// This method and GetPrimaryFullPath take the same arguments, a full path and an int
        /// level, and differ only in which side's path they return.
        /// </summary>
        string GetSecondaryFullPath(string fullPath, int level);

        string GetPrimaryFullPath(string fullPath, int level);

        /// <summary>
        /// Each takes a NodeItems tree and returns another, one per side, matching the path pair
        /// above.
        /// </summary>
        NodeItems GetSecondaryTree(NodeItems nodeItems);

        NodeItems GetPrimaryTree(NodeItems nodeItems);

        /// <summary>
        /// Returns object, so callers must cast to the concrete mapping type of the implementation
        /// in use.
        /// </summary>
        object GetMapping();

        Setting GetMappingSetting();

        /// <summary>
        /// The level comes back as a plain int.
        /// </summary>
        int GetMappingLevel();

        /// <summary>
        /// This and IsTestRun are methods rather than properties, so an implementation may compute
        /// the answer on every call.
        /// </summary>
        bool IsReplicatorDelete();

        bool IsTestRun();
    }
}
