/*
 * Holds one execution tier's per-process limits as ints plus a double ResourceMaxValue. None is
 * range-checked, so zero or negative values pass.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPUserCodeExecutionTierInfo : FarmPersistedObject
    {
        public int MaximumAppDomainsPerProcess { get; set; }
        public int MaximumConnectionsPerProcess { get; set; }
        public int MaximumWorkerProcesses { get; set; }
        public double ResourceMaxValue { get; set; }
    }
}
