/*
 * Stores a search service instance's settings on a FarmPersistedObject: index and query roles,
 * index location and size, proxy settings, and a reference to the admin database. It also keeps
 * two timeouts that are static and writable, so they apply to every instance and any code can
 * change them.
 */
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using Microsoft.SharePoint.Search.Administration;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 104306 $")]
    public class SPSearchServiceInstanceWrapper : FarmPersistedObject
    {
        public static EvtaBex mLog = EvtaBex.GetDefaultLogger();
        public string ApplicationName { get; set; }

        public string DefaultIndexLocation { get; set; }

        public string Description { get; set; }

        public bool DiacriticSensitive { get; set; }

        public string IndexLocation { get; set; }

        public long IndexSize { get; set; }

        public bool IsConfigurationOnline { get; set; }
        public bool IsIndex { get; set; }

        public bool IsQuery { get; set; }

        public uint NonAdminStartAddressCount { get; set; }

        public string OptimizedQueryServerName { get; set; }

        public bool ProxyBypassLocal { get; set; }

        public string[] ProxyBypassAddresses { get; set; }

        public string ProxyServer { get; set; }

        public Microsoft.SharePoint.Search.Administration.ProxyType ProxyType { get; set; }

        public string Role { get; set; }

        public DatabaseRef SearchAdminDatabase { get; set; }

        /// <summary>
        /// Both timeouts are public static ints rather than const, so a change affects every
        /// caller; 600000 is five times 120000.
        /// </summary>
        public static int PauseIndexingTimeoutMS = 600000;
        public static int ResumeIndexingTimeoutMS = 120000;
    }
}
