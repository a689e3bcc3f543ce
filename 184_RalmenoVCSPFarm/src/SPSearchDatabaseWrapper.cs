/*
 * Adds no instance data to SPDatabaseWrapper, only a static, writable type-name string shared by
 * every caller.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;


namespace Ralmeno.VCSPFarm
{
    public class SPSearchDatabaseWrapper : SPDatabaseWrapper
    {
        public static string ReflectionTypeName = "Microsoft.SharePoint.Search.Administration.SearchDatabase";
    }
}
