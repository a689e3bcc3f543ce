/*
 * Pairs a string Name with a string Value. It has no base class, no equality override and no
 * checks, so both start null.
 */
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using System.DirectoryServices;
using BackupRestore.BackupManager.Export;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using System.Timers;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.CoreProcess;

namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 112190 $")]
    public class Property
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
