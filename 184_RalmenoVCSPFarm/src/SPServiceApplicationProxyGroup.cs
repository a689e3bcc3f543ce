using System;
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A proxy group. Default proxies and all proxies are held as two separate lists, and nothing
    /// here keeps them in step.
    /// </summary>
    public class SPServiceApplicationProxyGroupInfo : FarmPersistedObject
    {
        public string Name { get; set; }
        public Boolean IsCustom { get; set; }
        public Boolean IsDefault { get; set; }
        /// <summary>
        /// Get or set Common Info
        /// </summary>
        public List<SPServiceApplicationProxyInfo> DefaultServiceApplicationProxyInfos { get; set; }
        /// <summary>
        /// Get or set Service Application Info
        /// </summary>
        public List<SPServiceApplicationProxyInfo> ServiceApplicationProxyInfos { get; set; } 
    }

    /// <summary>
    /// One proxy entry. ProxyId is a Guid, while the name and type are free strings.
    /// </summary>
    public class SPServiceApplicationProxyInfo : FarmPersistedObject
    {
        /// <summary>
        /// The service application proxy id
        /// </summary>
        public Guid ProxyId { get; set; }
        /// <summary>
        /// The application proxy name
        /// </summary>
        public String ProxyName { get; set; }
        /// <summary>
        /// The application proxy type
        /// </summary>
        public String ProxyType { get; set; }
    }
}
