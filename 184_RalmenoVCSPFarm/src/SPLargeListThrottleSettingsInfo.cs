/*
 * Stores large-list throttle limits and a daily unthrottled window on a PersistedObject. All
 * counts are uint, so they cannot go negative, but StartHourInUTC and StartMinutesInUTC are not
 * limited to 0-23 and 0-59.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPLargeListThrottleSettingsInfo : PersistedObject
    {
        public bool AllowOMOverride { get; set; }
        public uint DurationHour { get; set; }
        public uint InternalMaximumResultSet { get; set; }
        public uint MaximumResultSet { get; set; }
        public uint MaxUniquePermScopesPerList { get; set; }
        public uint StartHourInUTC { get; set; }
        public uint StartMinutesInUTC { get; set; }
        public bool UnthrottledWindowEnabled { get; set; }
        public uint WarningLevelItems { get; set; }
    }
}
