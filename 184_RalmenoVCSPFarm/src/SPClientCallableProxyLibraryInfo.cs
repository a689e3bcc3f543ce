/*
 * Holds one assembly name as plain text on a PersistedObject; the name is not loaded or resolved
 * here.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using System.Reflection;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPClientCallableProxyLibraryInfo : PersistedObject
    {
        public string AssemblyName { get; set; }
    }
}
