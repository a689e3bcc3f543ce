/*
 * Keeps the IsASC flag and a double array ScoreBuckets. The array starts null, and nothing here
 * checks its order against IsASC.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPBucketHealthScoreCalculatorInfo : PersistedObject
    {
        public bool IsASC { get; set; }
        public double[] ScoreBuckets { get; set; }
    }
}
