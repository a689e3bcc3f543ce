/*
 * Serves as the base record for the database wrappers in this namespace. It is a
 * FarmPersistedObject that implements IFarmOutofplaceRestoreAble and stores the database's server,
 * service instance, account name, size and snapshot settings.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Microsoft.SharePoint.Administration;
using Ralmeno.Sms;


namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 103708 $")]
    public class SPDatabaseWrapper : FarmPersistedObject, IFarmOutofplaceRestoreAble
    {
        public static EvtaBex mLog = EvtaBex.GetDefaultLogger();

        public ServerRef DbServer { get; set; }
        public ServiceInstanceRef DbService { get; set; }
        public string ServerName { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// A ulong, so it can never be negative; a new instance holds zero.
        /// </summary>
        public ulong DiskSizeRequired { get; set; }
        public string FailoverServiceInstanceText { get; set; }
        public SPSnapshotCollectionWrapper SnapshotCollection { get; set; }
    }
}
