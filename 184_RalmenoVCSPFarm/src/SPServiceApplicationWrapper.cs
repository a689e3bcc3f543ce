using System;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint.Administration;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPServiceApplicationWrapper : FarmPersistedObject
    {
        /// <summary>
        /// Get or set serialized administration acl
        /// </summary>
        public string SerializedAdministrationAcl { get; set; }
       
        /// <summary>
        /// Use to flag the Boolean value : this.ApplicationProxy.IsDefaultProxy.Value
        /// Put it to Restore migrating process, 
        /// if the Proxy is Default, will not create again because Restore framwork will create it by default
        /// </summary>
        public bool ProxyIsDefault { get; set; }

        /// <summary>
        /// GroupInfo is null until assigned. It carries its own default and full proxy lists.
        /// </summary>
        public SPServiceApplicationProxyGroupInfo GroupInfo { get; set; }

        /// <summary>
        /// A string, so the service type has to be resolved by name on restore.
        /// </summary>
        public string ServiceTypeFullName { get; set; }   
    }
}
