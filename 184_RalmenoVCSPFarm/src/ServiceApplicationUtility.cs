/*
 * Holds a private static string-to-string dictionary, created empty with the type and shared
 * across the AppDomain. Its keys compare case-sensitively by default.
 */
using System;
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using Microsoft.SharePoint.Administration;
using BackupRestore.BackupManager.CoreProcess;
using System.ServiceProcess;

namespace Ralmeno.VCSPFarm
{
    public class ServiceApplicationUtility
    {
        private static Dictionary<String, String> applicationProxyTypeTable = new Dictionary<String, String>();

    }
}
