/*
 * A plain name-value pair of strings, with no base class and no checks; it has the same shape as
 * Property.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;

namespace Ralmeno.VCSPFarm
{
    public class SettingValueInfo
    {
        public string Name
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }
    }
}
