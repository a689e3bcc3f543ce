/*
 * Captures a web application's configuration as one flat FarmPersistedObject. Throttling, alerts,
 * recycle bin, mail, workflow and file-type settings are plain values, alongside nested records
 * such as client-callable, large-list and HTTP throttle settings, official file hosts, mobile
 * accounts, a proxy group and job definitions. The class has no methods, so it neither validates
 * nor derives anything. On a new instance every list and nested record is null and every number
 * zero until a caller fills it.
 */
using System;
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using System.Collections.ObjectModel;
using Microsoft.SharePoint.Administration;
using BackupRestore.BackupManager.Export;
using Microsoft.SharePoint;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPWebApplicationWrapper : FarmPersistedObject
    {
        /// <summary>
        /// Private and static, so all instances share one logger, fetched from
        /// EvtaBex.GetDefaultLogger() during type initialization.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetDefaultLogger();
        public int CascadeDeleteMaximumItemLimit { get; set; }
        public int CascadeDeleteTimeoutMultiplier { get; set; }
        /// <summary>
        /// This field and the next two are uint, so none can be negative, but nothing bounds the
        /// hour to 0-23 or the minute to 0-59.
        /// </summary>
        public uint DailyStartUnthrottledPrivilegedOperationsHour { get; set; }
        public uint DailyStartUnthrottledPrivilegedOperationsMinute { get; set; }
        public uint DailyUnthrottledPrivilegedOperationsMinuteDuration { get; set; }
        public bool AllowOMCodeOverrideThrottleSettings { get; set; }
        /// <summary>
        /// Points to a SPClientCallableSettingsInfo whose ProxyLibraryInfos list is itself null
        /// until set, so code walking down to it needs two null checks.
        /// </summary>
        public SPClientCallableSettingsInfo ClientCallableSettings { get; set; }
        public List<string> EnabledClaimProviders { get; set; }
        public TimeSpan EventlogRetentionPeriod { get; set; }

        public string ExternalUrlZoneInfo { get; set; }

        /// <summary>
        /// SPLargeListThrottleSettingsInfo also has a MaxUniquePermScopesPerList, as does this
        /// class; nothing here keeps the two values equal.
        /// </summary>
        public SPLargeListThrottleSettingsInfo LargeListThrottleSettings { get; set; }
        public bool MasterPageReferenceEnabled { get; set; }
        public uint MaxItemsPerThrottledOperation { get; set; }
        /// <summary>
        /// MaxItemsPerThrottledOperation, this warning level and
        /// MaxItemsPerThrottledOperationOverride are separate uints; nothing requires the warning
        /// level to stay at or below the limit.
        /// </summary>
        public uint MaxItemsPerThrottledOperationWarningLevel { get; set; }
        public uint MaxUniquePermScopesPerList { get; set; }
        /// <summary>
        /// A Collection&lt;T&gt; from System.Collections.ObjectModel rather than a List&lt;T&gt;
        /// like the other lists here; null until assigned.
        /// </summary>
        public Collection<SPOfficialFileHostInfo> OfficialFileHosts { get; set; }
        /// <summary>
        /// The MMS and SMS accounts use the same SPOutboundMobileServiceAccountInfo type. Either
        /// may be null, and one object could be assigned to both.
        /// </summary>
        public SPOutboundMobileServiceAccountInfo OutboundMmsServiceAccount { get; set; }
        public SPOutboundMobileServiceAccountInfo OutboundSmsServiceAccount { get; set; }
        public SPServiceApplicationProxyGroupInfo ServiceApplicationProxyGroup { get; set; }
        public bool UnthrottledPrivilegedOperationWindowEnabled { get; set; }
        public bool UseClaimsAuthentication { get; set; }
        public bool AllowDesigner { get; set; }
        public List<string> AllowedInlineDownloadedMimeTypes { get; set; }
        public bool AllowMasterPageEditing { get; set; }
        public bool AllowRevertFromTemplate { get; set; }
        public bool AllowSilverlightPrompt { get; set; }
        public bool AlwaysProcessDocuments { get; set; }
        public string ApplicationPrincipalMaxRights { get; set; }
        public bool BrowserCEIPEnabled { get; set; }
        public string BrowserFileHandling { get; set; }
        public bool CellStorageWebServiceEnabled { get; set; }
        public bool DisableCoauthoring { get; set; }
        /// <summary>
        /// A SPHttpThrottleSettingsInfo whose own monitor list, and each monitor's bucket
        /// calculator, may also be null.
        /// </summary>
        public SPHttpThrottleSettingsInfo HttpThrottleSettings { get; set; }
        public String IncomingEmailServerAddress { get; set; }
        public uint MaxItemsPerThrottledOperationOverride { get; set; }
        public uint MaxQueryLookupFields { get; set; }
        public bool ScopeExternalConnectionsToSiteSubscriptions { get; set; }
        public bool ShowURLStructure { get; set; }
        public bool AllowContributorsToEditScriptableParts { get; set; }
        public List<string> InternalBlockedFileExtensions { get; set; }
        public List<string> WebFileExtensions { get; set; }
        public List<string> InternalWebFileExtensions { get; set; }
        public bool AllowHighCharacterListFolderNames { get; set; }
        public string WorkflowConfigurationSettings { get; set; }
        public List<SiteDataDictionaryEntry> SiteDataServers { get; set; }
        public int MaximumListItemRowStorage { get; set; }
        public uint AlertFlags { get; set; }
        public bool AlertsEnabled { get; set; }
        public int AlertsEventBatchSize { get; set; }
        public bool AlertsLimited { get; set; }
        public int AlertsMaximum { get; set; }
        public int AlertsMaximumQuerySet { get; set; }
        public bool AllowAccessToWebPartCatalog { get; set; }
        public bool AllowPartToPartCommunication { get; set; }
        public AlternateUrlCollectionInfo AlternateUrls { get; set; }
        public ApplicationPoolInfo ApplicationPool { get; set; }
        public bool AutomaticallyDeleteUnusedSiteCollections { get; set; }
        public List<string> BlockedFileExtensions { get; set; }
        public bool CanMigrate { get; set; }
        public bool CanSelectForBackup { get; set; }
        public bool CanSelectForRestore { get; set; }
        public bool ChangeLogExpirationEnabled { get; set; }
        /// <summary>
        /// Like RecycleBinRetentionPeriod and UnusedSiteNotificationPeriod, a plain int whose unit
        /// this class does not fix; zero and negatives are accepted.
        /// </summary>
        public int ChangeLogRetentionPeriod { get; set; }
        /// <summary>
        /// Keeps only DatabaseRef references, not full SPContentDatabaseWrapper records.
        /// SPContentDatabaseWrapper in turn points back through WebAppId, WebAppName and WebAppUrl.
        /// </summary>
        public List<DatabaseRef> ContentDatabases { get; set; }
        public DataRetrievalProviderInfo DataRetrievalProvider { get; set; }
        public int DaysToShowNewIndicator { get; set; }
        /// <summary>
        /// Names the default quota template by string. The QuotaTemplateInfo records sit in
        /// SPWebServiceWrapper.QuotaTemplates, and nothing here checks that the name exists there.
        /// </summary>
        public String DefaultQuotaTemplate { get; set; }
        public int DefaultTimeZone { get; set; }
        public string DefaultUrl { get; set; }
        public bool DocumentConversionsEnabled { get; set; }
        /// <summary>
        /// Typed as the base FarmPersistedObject, so any farm object may be stored;
        /// DocumentConversionsLoadBalancerUrl is a separate string.
        /// </summary>
        public FarmPersistedObject DocumentConversionsLoadBalancerServer { get; set; }
        public String DocumentConversionsLoadBalancerUrl { get; set; }

        public String DocumentConversionsSchedule { get; set; }
        public List<DocumentConverterInfo> DocumentConverters { get; set; }
        public bool EmailToNoPermissionWorkflowParticipantsEnabled { get; set; }
        public bool EventHandlersEnabled { get; set; }
        public bool ExternalWorkflowParticipantsEnabled { get; set; }
        public List<FeatureInfo> Features { get; set; }
        public String FileNotFoundPage { get; set; }
        public FormDigestSettingsInfo FormDigestSettings { get; set; }
        public List<IisSettingsInfo> IisSettings { get; set; }
        public bool InheritDataRetrievalSettings { get; set; }
        public bool IsAdministrationWebApplication { get; set; }
        public bool IsPaired { get; set; }
        public String JobDeadSiteDeleteRecurrence { get; set; }
        /// <summary>
        /// Job definitions are stored inline as SPJobDefinitionInfo records, each carrying its own
        /// WebApplication string.
        /// </summary>
        public List<SPJobDefinitionInfo> SPJobDefinitionCol { get; set; }
        public List<String> LocalPaths { get; set; }
        public int MaximumFileSize { get; set; }
        public bool MetaWeblogAuthenticationEnabled { get; set; }
        public bool MetaWeblogEnabled { get; set; }
        public string OfficialFileName { get; set; }
        public string OfficialFileUrl { get; set; }
        public int OutboundMailCodePage { get; set; }
        public string OutboundMailReplyToAddress { get; set; }
        public string OutboundMailSenderAddress { get; set; }
        /// <summary>
        /// Named by string rather than by a ServiceInstanceRef, unlike
        /// SPContentDatabaseWrapper.SearchServiceInstance.
        /// </summary>
        public string OutboundMailServiceInstance { get; set; }
        public PeoplePickerSettingsInfo PeoplePickerSettings { get; set; }
        public List<PolicyRoleInfo> PolicyRoles { get; set; }
        public List<PolicyCollectionInfo> PolicyCollections { get; set; }
        public List<PrefixInfo> Prefixes { get; set; }
        public bool PresenceEnabled { get; set; }
        public String PublicFolderRootUrl { get; set; }
        public bool RecycleBinCleanupEnabled { get; set; }
        public bool RecycleBinEnabled { get; set; }
        public int RecycleBinRetentionPeriod { get; set; }
        public bool RequestAccessEnabled { get; set; }
        public bool RequireContactForSelfServiceSiteCreation { get; set; }

        public ulong RightsMask { get; set; }
        public int SecondStageRecycleBinQuota { get; set; }
        public bool SelfServiceSiteCreationEnabled { get; set; }
        public bool SendLoginCredentialsByEmail { get; set; }
        public bool SendUnusedSiteCollectionNotifications { get; set; }
        public bool SyndicationEnabled { get; set; }
        public int UnusedSiteNotificationPeriod { get; set; }
        public int UnusedSiteNotificationsBeforeDeletion { get; set; }
        public bool UserDefinedWorkflowsEnabled { get; set; }
        /// <summary>
        /// Same WebConfigModificationInfo type as SPWebServiceWrapper.WebConfigModifications; the
        /// two lists are independent.
        /// </summary>
        public List<WebConfigModificationInfo> WebConfigModifications { get; set; }

        /// <summary>
        /// Offical File Service
        /// "VSdk" and "Vsvk"
        /// </summary>

        public string VSDK { get; set; }
        public string VSVK { get; set; }

        public PolicyRptJobDefinitionInfo policyRpt { get; set; }

        /// <summary>
        /// policyRpt and policyRptJobIsNull are independent auto-properties. Setting one never
        /// updates the other, so callers have to set both consistently.
        /// </summary>
        public bool policyRptJobIsNull { get; set; }

        public Boolean isFormsServiceProxyEnabled { get; set; }
        public Boolean isFormsServiceProxyForIWEnabled { get; set; }
    }
}
