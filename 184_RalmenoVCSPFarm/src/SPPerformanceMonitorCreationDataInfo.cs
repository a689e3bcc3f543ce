/*
 * Names one performance counter by category, counter and instance, and flags whether the category
 * is installed. It also links a SPBucketHealthScoreCalculatorInfo, which is null until assigned.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPPerformanceMonitorCreationDataInfo : PersistedObject
    {
        public string Category { get; set; }
        public string Counter { get; set; }
        public string Instance { get; set; }
        public bool InstalledCategory { get; set; }
        public SPBucketHealthScoreCalculatorInfo BucketHealthCalculator { get; set; }
    }
}
