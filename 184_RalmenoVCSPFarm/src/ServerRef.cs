/*
 * Extends FarmObjectRef with one Address string, unparsed and null until set.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class ServerRef : FarmObjectRef
    {
        public string Address { get; set; }
    }


}
