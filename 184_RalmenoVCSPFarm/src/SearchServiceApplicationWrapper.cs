/*
 * Captures a search service application's state on top of SPIisWebServiceApplicationWrapper. This
 * covers alert and query settings, backup and restore run-state flags, crawl and property store
 * references, security trimmer lists, key material as byte arrays and a nested monitoring record.
 * It has no methods: values are stored as given, lists and arrays start null, and nothing ties
 * related flags or lists together.
 */
using System;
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
using Microsoft.Office.Server.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The base SPIisWebServiceApplicationWrapper already implements IFarmOutofplaceRestoreAble;
    /// listing it again lets this class re-implement the interface's members.
    /// </summary>
    public class SearchServiceApplicationWrapper : SPIisWebServiceApplicationWrapper, IFarmOutofplaceRestoreAble
    {
        public static EvtaBex mLog = EvtaBex.GetDefaultLogger();

        //Imported from SSPSearch
        public bool ActiveRestoreIsRunning { get; set; }

        public string AlertNotificationFormat { get; set; }
        public int AlertNotificationQuota { get; set; }
        public bool AlertsEnabled { get; set; }
        public string ApplicationName { get; set; }
        public List<string> AutomaticallyCreatedStartAddresses { get; set;  }
        /// <summary>
        /// BackupIsRunning, RestoreIsRunning and ActiveRestoreIsRunning are three independent
        /// flags; nothing here prevents more than one from being true at once.
        /// </summary>
        public bool BackupIsRunning { get; set; }
        /// <summary>
        /// Stored as a raw byte array, like TripleDESKey. The array reference is kept as given, so
        /// later changes to the caller's array show through.
        /// </summary>
        public byte[] CrawlAccountMasterKey { get; set; }
        public string DefaultEndpointName { get; set; }
        public bool DiacriticSensitive { get; set; }
        public bool EnableHitHighlighting { get; set; }
        public bool FailedToDecryptCrawlRulePassword { get; set; }
        public bool FailedToDecryptDefaultContentAccessPassword { get; set; }
        public List<Guid> FarmIdsForAlerts { get; set; } 
        public string IndexLocation { get; set; }
        public string InstallPath { get; set; }
        public bool IsConfigurationOnline { get; set; }
        public bool IsSupportedTopology { get; set; } 
        public object LockObject { get; set; }
        public int MinimumReadyQueryComponentsPerPartition { get; set; }
        public SearchServiceApplicationMonitoringInfo Monitoring { get; set; }

        public bool NeedsReset { get; set; }
        public bool NeedsResume { get; set; }
        /// <summary>
        /// A DateTime here, while SearchSharedApplicationWrapper.NextDatabaseCleanup is a string;
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime NextDatabaseCleanup { get; set; }
        public string OldApplicationName { get; set; }
        /// <summary>
        /// Trimmer ids, properties and type names sit in three separate lists; nothing here keeps
        /// their lengths or order aligned.
        /// </summary>
        public List<int> PluggableSecurityTrimmerIds { get; set; }
        public List<String> PluggableSecurityTrimmerProperties { get; set; }
        public List<string> PluggableSecurityTrimmerTypeNames { get; set; }
        public List<string> QueryAccessList { get; set; }
        public bool QueryLoggingEnabled { get; set; }
        public bool QuerySuggestionsEnabled { get; set; }
        public bool ResetAndEnableAlerts { get; set; }
        public bool RestoreIsRunning { get; set; }
        public DatabaseRef SearchAdminDatabase { get; set; }
        /// <summary>
        /// Kept alongside the SearchAdminDatabase reference; nothing derives one from the other.
        /// </summary>
        public String SearchAdminDatabaseConnectionString { get; set; }
        public bool ShouldSetupOOBPeopleCrawl { get; set; }
        public String TempPath { get; set; }
                
        public byte[] TripleDESKey { get; set; }

        public DatabaseRef UpgradedCrawlStoreDatabase { get; set; }
        public DatabaseRef UpgradedPropertyStoreDatabase { get; set; }
        public SharedResourceProvider12Info UpgradedSsp { get; set; }
        public bool VerboseQueryMonitoring { get; set; }

        public int minutesBeforeAbandoningQueryComponent { get; set; }

        public IisWebServiceApplicationPoolInfo adminApplicationPool { get; set; }
        public String topologySetting { get; set; }
    }
}
