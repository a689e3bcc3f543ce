/*
 * Stores a custom web template's title, description, file name, ids and locale on a
 * FarmPersistedObject. LocaleId is a uint while GlobalId and TemplateId are signed ints, and none
 * is range-checked.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPPersistedCustomWebTemplateWrapper : FarmPersistedObject
    {        
        public string Description { get; set; }
        public string FileName { get; set; }
        public int GlobalId { get; set; }
        public uint LocaleId { get; set; }
        public int TemplateId { get; set; }
        public string Title { get; set; }
    }
}
