/*
 * Extends SPDatabaseWrapper with site counts, a search service instance and web application
 * details for a content database. The three site counts are independent ints, so nothing keeps
 * WarningSiteCount under MaximumSiteCount, or CurrentSiteCount within either.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;


namespace Ralmeno.VCSPFarm
{
    public class SPContentDatabaseWrapper : SPDatabaseWrapper
    {                
        /// <summary>
        /// Hides SPDatabaseWrapper.mLog. Both are filled from EvtaBex.GetDefaultLogger().
        /// </summary>
        public static EvtaBex mLog = EvtaBex.GetDefaultLogger();

        public int CurrentSiteCount { get; set; }
        public bool IsPaired { get; set; }
        public int MaximumSiteCount { get; set; }
        public int WarningSiteCount { get; set; }
        public ServiceInstanceRef SearchServiceInstance { get; set; }
        /// <summary>
        /// Guid.Empty until set; WebAppName and WebAppUrl are separate strings and are not derived
        /// from it.
        /// </summary>
        public Guid WebAppId { get; set; }
        public String WebAppName { get; set; }
        public string WebAppUrl { get; set; }
        public String PreferredTimerServiceInstanceId { get; set; }                   
    }
}
