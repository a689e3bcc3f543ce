/*
 * Describes one official file host: its name, explanation and URL as strings, a send-to-menu flag,
 * a Guid id and an action string. The URL is not validated.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPOfficialFileHostInfo : PersistedObject
    {
        public string Explantion { get; set; }
        public string OfficialFileName { get; set; }
        public string OfficialFileUrlstr { get; set; }
        public bool ShowOnSendToMenu { get; set; }
        public Guid UniqueId { get; set; }
        public string Action { get; set; }
    }
}
