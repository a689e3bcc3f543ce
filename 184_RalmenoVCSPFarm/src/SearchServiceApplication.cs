/*
 * Defines two pause enums and a monitoring record that keeps crawl and query rates as floats.
 */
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
    /// <summary>
    /// The values are 2 and 1, so default(SearchApplicationPauseLevel), which is 0, matches no
    /// named member.
    /// </summary>
    public enum SearchApplicationPauseLevel
    {
        SAPL_PAUSE_CRAWLS = 2,
        SAPL_PAUSE_MASTER_MERGE = 1
    }

    public enum SearchApplicationPauseReason
    {
        // PausedReason
        SAPR_BACKUP_RESTORE = 2,
        /// <summary>
        /// 2147483647 is int.MaxValue, every bit below the sign bit, so it covers each other
        /// reason. The other reasons are distinct powers of two and can be combined; for example,
        /// SAPR_BACKUP_RESTORE | SAPR_VSS_BACKUP gives 6.
        /// </summary>
        SAPR_PAUSE_ALL_REASONS = 2147483647,
        SAPR_PAUSE_FOR_EXTERNAL_REQUEST = 128,
        SAPR_PAUSE_FOR_PROPAGATION = 16,
        SAPR_PAUSE_FOR_REFACTORING = 32,
        SAPR_QUERY_SERVER_INITIALIZATION = 1,
        SAPR_QUERY_SERVER_UNAVAILABLE = 8,
        SAPR_VSS_BACKUP = 4
    }

    public class SearchServiceApplicationMonitoringInfo : FarmPersistedObject
    {
        public float CrawlDocumentsPerSecond { get; set; }
        public float QueriesPerMinute { get; set; }
    }
}
