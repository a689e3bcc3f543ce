/*
 * Defines the secure store proxy, application and database wrappers. The application and database
 * wrappers each carry their own key fields as byte arrays plus a KeyVersion int. Nothing here
 * copies one set to the other, and each array reference is kept as given.
 */
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SecureStoreServiceApplicationProxyWrapper : SPIisWebServiceApplicationProxyWrapper
    {
        /// <summary>
        /// A SPLoadBalancerInfo whose ids are strings; null until set.
        /// </summary>
        public SPLoadBalancerInfo loadBalancer { get; set; }
    }

    public class SecureStoreServiceApplicationWrapper : SPIisWebServiceApplicationWrapper, IFarmOutofplaceRestoreAble
    {
        public bool AuditEnabled { get; set; }
        public int AuditPurgeDays { get; set; }
        public DatabaseRef SecureStoreServiceDatabase { get; set; }      
        public byte[] SecureMasterKey { get; set; }
        public byte[] KeyCheckSum { get; set; }
        public int KeyVersion { get; set; }    
        public byte[] KeyPiv { get; set; }
    }

    public class SecureStoreServiceDatabaseWrapper : SPServiceApplicationDBWrapper
    {
        public byte[] SecureMasterKey { get; set; }
        public byte[] KeyCheckSum { get; set; }
        public int KeyVersion { get; set; }
        public byte[] KeyPiv { get; set; }

    }
}
