/*
 * Groups client-callable limits with a list of SPClientCallableProxyLibraryInfo entries. The
 * limits are plain ints with no range check, and ProxyLibraryInfos stays null until a caller
 * assigns a list.
 */
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPClientCallableSettingsInfo : PersistedObject
    {
        public bool EnableStackTrace { get; set; }
        public int MaxObjectPaths { get; set; }
        public int MaxResouresPerRequest { get; set; }
        public List<SPClientCallableProxyLibraryInfo> ProxyLibraryInfos { get; set; }
    }
}
