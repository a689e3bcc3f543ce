/*
 * Records snapshot settings for one database on a PersistedObject. Interval, retention and limit
 * are short, so each lies between -32768 and 32767, and nothing here rejects negatives.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPSnapshotCollectionWrapper : PersistedObject
    {
        public short CreateInterval { get; set; }
        public DatabaseRef Database { get; set; }
        public bool EnabledManagement { get; set; }
        public short MaximumRetention { get; set; }
        public string Path { get; set; }
        public short SnapshotLimit { get; set; }
    }
}
