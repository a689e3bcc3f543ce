/*
 * Adds an endpoint URI and the target service application's name to
 * SPServiceApplicationProxyWrapper, both as unparsed strings.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;

namespace Ralmeno.VCSPFarm
{
    public class SPIisWebServiceApplicationProxyWrapper : SPServiceApplicationProxyWrapper
    {
        public string ServiceEndpointUri { get; set; }
        public string ServiceApplicationName { get; set; }
    }
}
