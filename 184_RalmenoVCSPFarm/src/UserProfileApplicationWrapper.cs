/*
 * Persisted state of a user profile service application: synchronization and import settings and
 * progress, cache timings, language data, My Site settings, and references to its profile, social
 * and synchronization databases. It implements the out-of-place restore interface.
 */
using System.Collections.Generic;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Fields that have no initializer default to false, 0 or null, so the explicit initializers
    /// below only restate those defaults.
    /// </summary>
    public class UserProfileApplicationWrapper : SPIisWebServiceApplicationWrapper, IFarmOutofplaceRestoreAble
    {
        public bool AutoProvisionMySiteHost;
        public string CurrentBDCMA;
        public int DaysWorthOfEventsToKeep;
        public long DbCachePollFrequncy;
        public long DbCacheRetentionPeriod;
        public int DefaultCollationId;
        public bool IgnoreIsActiveFlag;
        public string ILMMachineName;
        public int InstalledDefaultLanguage;
        public bool IsClaimProviderOverride;
        public bool IsClaimProviderOverridden;
        public string IlmInstallStage;
        public bool IsInitialDataPopulated = false;
        public bool IsUpscaleILMUsed;
        public bool IsUsersOnlyILMImport;
        /// <summary>
        /// These integer stage and processing fields start at 0 in a freshly constructed object.
        /// </summary>
        public int NextSynchronizationStage = 0;
        /// <summary>
        /// The three databases are held as DatabaseRef references, not as full database copies.
        /// </summary>
        public DatabaseRef ProfileDatabase;
        public DatabaseRef SocialDatabase;
        public bool SyncFullImport = false;
        public DatabaseRef SynchronizationDatabase;
        public int SynchronizationRunRetryCount;
        /// <summary>
        /// Has no initializer, so it is null until a list is assigned.
        /// </summary>
        public List<string> ListBDCMAs;
        public string ProfileStoreLanguage;
        public string ProfileStoreLanguagePacksApplied;
        public bool SkipBDCImport = false;
        public string PublishedLinksListId; //which is GUID
        public int PurgeNonimportedObjects = 0;
        public int StartPostImportProcessing = 0;
        public string SyncServiceInstanceId;
        public string MySiteManagedPath;
        public string PersonalSiteFormat;
        public string MySiteLocation;
        /// <summary>
        /// Both flags start false.
        /// </summary>
        public bool HaveCreate = false;
        public bool IsDefault = false;
    }
}
