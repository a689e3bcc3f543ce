/*
 * Keeps one int, HistoryCount, on a FarmPersistedObject; it starts at zero and is not
 * range-checked.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPUserCodePopularityLoadBalancerProviderInfo : FarmPersistedObject
    {
        public int HistoryCount { get; set; }
    }

}
