using System;
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using BackupRestore.BackupManager.CoreProcess;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 103708 $")]
    public class ServerFarmUtility
    {
        /// <summary>
        /// Null until assigned. Static, so one value serves the whole process.
        /// </summary>
        public static Type tSspUtility = null;  //background solution: there is no office server assemblies in eperfarm.
    }
}
