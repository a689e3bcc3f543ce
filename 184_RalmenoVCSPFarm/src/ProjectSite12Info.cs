/*
 * Holds a flat record of one site's settings as auto-properties on a PersistedObject subclass:
 * identifiers, provisioning flags and four database connection strings. No member validates or
 * links the values. On a new instance the strings are null, the flags false, Lcid zero and both
 * ids Guid.Empty until a caller fills them.
 */
using System;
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
    public class ProjectSite12Info : PersistedObject
    {
        public string AdminName { get; set; }
        public string EventHandlers { get; set; }
        public string EventHandlersVersion { get; set; }
        public int Lcid { get; set; }
        public string Name { get; set; }
        public bool Provisioned { get; set; }
        public string PublishedDatabaseConnString { get; set; }
        public bool ReportCenterProvisioned { get; set; }
        public string ReportingDatabaseConnString { get; set; }
        public Guid SiteId { get; set; }
        public string VersionsDatabaseConnString { get; set; }
        public Guid WebAppId { get; set; }
        public string WorkingDatabaseConnString { get; set; }
    }
}
