/*
 * Captures farm-wide web service settings on a FarmPersistedObject: feature cache, coauthoring,
 * chunk sizes, workflow throttles, ref-count tracking and similar values. It also holds lists of
 * features, custom templates, parsers, quota templates, web.config modifications and host header
 * prefixes. It has no methods, so nothing is validated or derived; lists and nested records are
 * null and numbers zero until set.
 */
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Microsoft.SharePoint.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPWebServiceWrapper : FarmPersistedObject
    {
        /// <summary>
        /// Public, static and writable, so all instances share one logger and any code may replace
        /// it.
        /// </summary>
        public static EvtaBex mLog = EvtaBex.GetDefaultLogger();
        public bool IsCentralAdmin { get; set; }
        public string ActiveDirectoryDomain { get; set; }
        public string ActiveDirectoryOrganizationalUnit { get; set; }
        public bool AllowAggregationCalendar { get; set; }
        public string AlternateContentEditorScript { get; set; }
        /// <summary>
        /// The nested AntivirusSettingsInfo, IrmSettingsInfo, HtmlTransformSettingsInfo and
        /// UsageSettingsInfo records are each null on a new instance.
        /// </summary>
        public AntivirusSettingsInfo AntivirusSettings { get; set; }
        public bool BrowserCEIPEnabled { get; set; }
        public bool CacheSiteLookup { get; set; }
        public int CoauthoringMaxAuthors { get; set; }
        public int CoauthoringVersionPeriod { get; set; }
        public bool CollectSPRequestAllocationCallStacks { get; set; }
        public bool CreateActiveDirectoryAccounts { get; set; }
        public bool DeclarativeWorkflowAutostartOnEmailEnabled { get; set; }
        /// <summary>
        /// Typed as the base FarmPersistedObject, so any farm object can be stored here.
        /// </summary>
        public FarmPersistedObject DefaultDatabaseInstance { get; set; }
        public string DefaultDatabasePassword { get; set; }
        public string DefaultDatabaseUsername { get; set; }
        public bool DFWPAutoRefreshEnabled { get; set; }
        public bool DisableCoauthoring { get; set; }
        public string DiscoPage { get; set; }
        /// <summary>
        /// The high and low water marks are separate longs; nothing here requires the high mark to
        /// be at or above the low one.
        /// </summary>
        public long FeatureCacheHighWaterMark { get; set; }
        public long FeatureCacheLowWaterMark { get; set; }
        public int FeatureCacheTrimInterval { get; set; }
        public List<FeatureInfo> Features { get; set; }
        public List<CustomWebTemplateInfo> GalleryCustomTemplates { get; set; }
        public HtmlTransformSettingsInfo HtmlTransformSettings { get; set; }
        public IrmSettingsInfo IrmSettings { get; set; }
        /// <summary>
        /// LargeFileChunkSize, FileReadChunkSize and LargeObjectChunkSize are independent ints with
        /// no range check.
        /// </summary>
        public int LargeFileChunkSize { get; set; }
        public int MaxTemplateDocumentSize { get; set; }
        public List<DocumentParserInfo> PluggableParsers { get; set; }
        /// <summary>
        /// QuotaTemplateInfo records, each with its own Name and ushort QuotaId.
        /// </summary>
        public List<QuotaTemplateInfo> QuotaTemplates { get; set; }
        public bool RefCountCallStackTrackingEnabled { get; set; }
        public bool RefCountTrackingAutoReleaseEnabled { get; set; }
        public bool RefCountTrackingEnabled { get; set; }
        public bool RemoteAdministratorAccessDenied { get; set; }
        public bool Required { get; set; }
        public bool ScopeEveryoneToSiteCollectionOnly { get; set; }
        public bool ShowUserNameOnAccessDenied { get; set; }
        public bool SiteRedirectionEnabled { get; set; }
        public SPExternalApplicationSettingsInfo ExternalApplicationSettings { get; set; }
        
        /// <summary>
        /// An int, while SPExternalApplicationSettingsInfo.TokenTimeout is a TimeSpan; the two
        /// values are stored independently.
        /// </summary>
        public int TokenTimeout { get; set; }
        public UsageSettingsInfo UsageSettings { get; set; }
        public List<WebConfigModificationInfo> WebConfigModifications { get; set; }
        public int WorkflowCPUThrottle { get; set; }
        public int WorkflowEventDeliveryBatchSize { get; set; }
        public int WorkflowEventDeliveryThrottle { get; set; }
        public int WorkflowTimeoutMinutes { get; set; }
        public int WorkflowTimerJobCPUThrottle { get; set; }
        public int WorkItemEventDeliveryBatchSize { get; set; }
        public int WorkItemEventDeliveryThrottle { get; set; }
        /// <summary>
        /// Holds the SharePoint SPSiteLookupProvider object itself, not a wrapper record.
        /// </summary>
        public SPSiteLookupProvider ExternalSiteMapProvider { get; set; }
        public int FileReadChunkSize { get; set; }
        public List<SPPrefixInfo> HostHeaderPrefixes { get; set; }
        public int LargeObjectChunkSize { get; set; }
        public bool LockOrderEnabled { get; set; }
        public bool OnlineHelpEnabled { get; set; }
        public bool VhresultEnabled { get; set; }        
    }
}
