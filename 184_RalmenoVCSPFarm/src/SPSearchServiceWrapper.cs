/*
 * Holds search service crawl credentials as public strings, plus four settings as private
 * auto-properties on a FarmPersistedObject. The private ones can be read or set only from inside
 * this class.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup;
using System.Security;
using BackupRestore.BackupManager.Export;
using Microsoft.SharePoint.Search.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPSearchServiceWrapper : FarmPersistedObject
    {
        public string CrawlAccount { get; set; }
        public string CrawlPassword { get; set; }
        private bool AddStartAddressForNonNTZone { get; set; }
        private string ContactEmail { get; set; }
        
        private int MaxBackupDuration { get; set; }
        private SearchPerformanceLevel PerformanceLevel { get; set; }
    }
}
