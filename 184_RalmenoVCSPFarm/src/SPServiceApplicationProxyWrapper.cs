/*
 * Serves as the base for proxy wrappers such as SPIisWebServiceApplicationProxyWrapper. It adds
 * the proxy service type name, the application name and an isDefaultProxy flag to
 * FarmPersistedObject.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPServiceApplicationProxyWrapper : FarmPersistedObject
    {
        public string ProxyServiceTypeName { get; set; }
        public string ProxyServiceTypeApplicationName { get; set; }

        public bool isDefaultProxy { get; set; }
    }
}
