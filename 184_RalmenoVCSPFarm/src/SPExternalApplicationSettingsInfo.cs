/*
 * Holds external application settings on a PersistedObject: a flag, a provider record, salt bytes
 * and a token timeout that is TimeSpan.Zero until set.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPExternalApplicationSettingsInfo : PersistedObject
    {
        public bool Enabled { get; set; }
        public SPExternalApplicationProviderInfo Provider { get; set; }
        public byte[] Salt { get; set; }
        public TimeSpan TokenTimeout { get; set; }
    }
}
