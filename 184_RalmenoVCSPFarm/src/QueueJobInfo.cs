/*
 * Extends FarmPersistedObject with a Frequency count and a TypeName string. Neither is checked, so
 * Frequency may be zero or negative and TypeName null.
 */
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using BackupRestore.BackupManager.Export;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Imceda.Exchange.Common;
using System.ServiceProcess;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class QueueJobInfo : FarmPersistedObject
    {
        public int Frequency { get; set; }
        public string TypeName { get; set; }
    }
}
