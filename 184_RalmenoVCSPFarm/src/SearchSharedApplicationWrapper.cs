/*
 * Holds a shared-services search application's settings on top of SSPObject: alerts, index
 * locations, query and trimming values, and a search database reference. pauseCrawlRunning,
 * PauseCrawlDone, pausedContentSources and the two timeouts are static, unlike the instance
 * properties, so every instance in the AppDomain shares one copy of each.
 */
using System.Collections.Generic;
using System.Linq;
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Search.Administration;
using BackupRestore.BackupManager.CoreProcess;
using BackupRestore.BackupManager.Export;
using Microsoft.Office.Server.Search.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 127777 $")]
    public class SearchSharedApplicationWrapper : SSPObject
    {
        public static EvtaBex mLog = EvtaBex.GetDefaultLogger();
        //Imported from SSPSearch
        public static bool pauseCrawlRunning = false;
        public string AlertNotificationFormat { get; set; }
        public bool AlertNotificationFormatChanged { get; set; }
        public int AlertNotificationQuota { get; set; }
        public bool AlertsEnabled { get; set; }
        public string ApplicationName { get; set; }
        public ServerRef DedicatedWebFrontEndServer { get; set; }
        /// <summary>
        /// Static and writable, like pauseCrawlRunning above; both start false.
        /// </summary>
        public static bool PauseCrawlDone = false;
        /// <summary>
        /// A single static list created with the type. Entries stay for the life of the AppDomain
        /// unless code removes them, and duplicates are not rejected.
        /// </summary>
        public static List<string> pausedContentSources = new List<string>();
        public string DefaultIndexLocation { get; set; }
        public bool DiacriticSensitive { get; set; }

        public bool EnableHitHighlighting { get; set; }
        public bool FailedToDecryptCrawlRulePassword { get; set; }
        public bool FailedToDecryptDefaultContentAccessPassword { get; set; }
        public bool FailedToDecryptProfileImportPassword { get; set; }
        public ServiceInstanceRef Indexer { get; set; }    
        public string IndexLocation { get; set; }
        public bool InstallGathererApplication { get; set; }
        public float JoinMultiplier { get; set; }
        public bool KeepIndex { get; set; }
        public float NearDuplicateMultiplier { get; set; }
        public bool NeedsReset { get; set; }
        public bool NeedsResume { get; set; }
        public string NewIndexLocation { get; set; }
        /// <summary>
        /// Kept as text here, unlike the DateTime of the same name in
        /// SearchServiceApplicationWrapper.
        /// </summary>
        public string NextDatabaseCleanup { get; set; }
        public List<string> QueryAccessList { get; set; }
        public bool QueryLoggingEnabled { get; set; }
        public bool ResetAndEnableAlerts { get; set; }
        public DatabaseRef SearchDatabase { get; set; }
        public int SecurityTrimmingCacheSize { get; set; }
        public float SecurityTrimmingMultiplier { get; set; }
        public int SmallResultSetCount { get; set; }
        /// <summary>
        /// Static ints rather than const, so a change applies to all callers. They have the same
        /// 600000 and 120000 values as in SPSearchServiceInstanceWrapper but are separate fields.
        /// </summary>
        public static int PauseIndexingTimeoutMS = 600000;
        public static int ResumeIndexingTimeoutMS = 120000;
    }
}
