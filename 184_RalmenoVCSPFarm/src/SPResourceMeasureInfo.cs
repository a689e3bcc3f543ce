/*
 * Holds three double limits for one resource measure. Nothing checks that MinimumThreshold stays
 * under AbsoluteLimit or that ResourcesPerPoint is nonzero.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPResourceMeasureInfo : FarmPersistedObject
    {
        public double AbsoluteLimit { get; set; }
        public double MinimumThreshold { get; set; }
        public double ResourcesPerPoint { get; set; }
    }
}
