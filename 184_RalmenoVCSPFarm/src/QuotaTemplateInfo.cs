/*
 * Stores a quota template's name, a ushort id (0 to 65535) and size limits on a PersistedObject.
 * Nothing here requires StorageWarningLevel to stay at or below StorageMaximumLevel.
 */
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using BackupRestore.BackupManager.Export;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Imceda.Exchange.Common;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class QuotaTemplateInfo : PersistedObject
    {
        public string Name { get; set; }
        public ushort QuotaId { get; set; }
        public int InvitedUserMaximumLevel { get; set; }
        public long StorageMaximumLevel { get; set; }
        public long StorageWarningLevel { get; set; }
    }
}
