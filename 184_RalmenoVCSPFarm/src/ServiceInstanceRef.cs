/*
 * Extends FarmObjectRef with the hosting server as a ServerRef and a list of role names. Both
 * start null, and the list may hold duplicates.
 */
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;


namespace Ralmeno.VCSPFarm
{
    public class ServiceInstanceRef : FarmObjectRef
    {
        public ServerRef Server { get; set; }
        public List<string> Roles { get; set; }
    }
}
