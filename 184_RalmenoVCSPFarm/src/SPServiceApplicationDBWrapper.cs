/*
 * Extends SPDatabaseWrapper with the owning service application's name and type name, both kept as
 * text.
 */
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.Export;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace Ralmeno.VCSPFarm
{
    public class SPServiceApplicationDBWrapper : SPDatabaseWrapper
    {
        public string ParentApplicationName { get; set; }
        public string ParentApplicationTypeName { get; set; }
    }
}
