/*
 * Holds the settings of a shared services provider's search application as public fields, on top
 * of SSPObject's identity, version and status data. Static fields carry state for the whole
 * process: timeouts for pausing and resuming indexing, flags for a crawl pause in progress or
 * done, and the names of paused content sources. Being static, that state is shared by every
 * instance rather than kept per provider.
 */
using System.Collections.Generic;

using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server.Administration;
using Microsoft.SharePoint;
using Microsoft.Office.Server;
using Microsoft.Office.Server.Search.Administration;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Encapsulates the search shared application of a shared services provider.
    /// </summary>
    [AveVersion("$Revision: 103708 $")]
    public class SearchSharedApplicationWrapper : SSPObject
    {

        public static EvtaBex mLog;

        #region Augmentation
        /// <summary>
        /// 3600000 ms is one hour; resuming uses the same value by default.
        /// </summary>
        public static int PauseIndexingTimeoutMS = 3600000;
        public static int ResumeIndexingTimeoutMS = 3600000;
        public static bool pauseCrawlRunning = false;
        // This flag is set to true when "paused" event is received for crawl. 
        public static bool PauseCrawlDone = false;
        /// <summary>
        /// Created once with the type and static, so names added here persist across all instances
        /// until removed.
        /// </summary>
        public static List<string> pausedContentSources = new List<string>();
        public string AlertNotificationFormat;
        public bool AlertNotificationFormatChanged;
        public int AlertNotificationQuota;
        public bool AlertsEnabled;
        public string ApplicationName;
        public ServerRef DedicatedWebFrontEndServer;
        public string DefaultIndexLocation;

        public bool DiacriticSensitive;
        public bool EnableHitHighlighting;
        public bool FailedToDecryptCrawlRulePassword;
        public bool FailedToDecryptDefaultContentAccessPassword;
        public bool FailedToDecryptProfileImportPassword;

        /// <summary>
        /// Held as a lightweight ServiceInstanceRef, which keeps the server and roles but not the
        /// bindings.
        /// </summary>
        public ServiceInstanceRef Indexer;
        public string IndexLocation;

        public bool InstallGathererApplication;
        public float JoinMultiplier;
        public bool KeepIndex;
        public float NearDuplicateMultiplier;
        public bool NeedsReset;
        public bool NeedsResume;
        public string NewIndexLocation;
        public string NextDatabaseCleanup;
        public List<string> QueryAccessList;
        public bool QueryLoggingEnabled;
        public bool ResetAndEnableAlerts;

        /// <summary>
        /// A reference only, not the full database wrapper.
        /// </summary>
        public DatabaseRef SearchDatabase;
        public int SecurityTrimmingCacheSize;
        public float SecurityTrimmingMultiplier;
        public int SmallResultSetCount;
        #endregion
    }
}
