/*
 * Pairs a prefix name with its SharePoint SPPrefixType on a PersistedObject. A new instance has a
 * null Name, and its type is the enum's zero value.
 */
using BackupRestore.BackupManager.ObjectModel;
using System.DirectoryServices;
using BackupRestore.BackupManager.Export;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using System.Timers;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.CoreProcess;
using Microsoft.SharePoint.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPPrefixInfo : PersistedObject
    {
        public string Name { get; set; }
        public SPPrefixType PrefixType { get; set; }
    }
}
