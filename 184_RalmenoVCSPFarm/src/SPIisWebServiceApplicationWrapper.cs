/*
 * Adds IIS-hosted details to SPServiceApplicationWrapper: an application pool record, a default
 * endpoint reference, a serialized ACL and sharing flags. It also implements
 * IFarmOutofplaceRestoreAble.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint.Administration;
using BackupRestore.BackupManager.Export;

namespace Ralmeno.VCSPFarm
{
    public class SPIisWebServiceApplicationWrapper : SPServiceApplicationWrapper, IFarmOutofplaceRestoreAble
    {
        public IisWebServiceApplicationPoolInfo ApplicationPool { get; set; }

        public string Comments { get; set; }
        public SPIisWebServiceEndpointRef DefaultEndpointRef { get; set; }
        public string SerializedAcl { get; set; }
        public bool Shared { get; set; }
        public string TermsOfServiceUri { get; set; }
        /// <summary>
        /// Protected, so only this class and its subclasses, such as
        /// SearchServiceApplicationWrapper, can reach it.
        /// </summary>
        protected bool HaveProvisionProxy { get; set; }
    }
}
