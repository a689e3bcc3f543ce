/*
 * Pairs a host header string with an int port, with no base class and no checks.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using Microsoft.SharePoint;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using Microsoft.SharePoint.Administration;
using BackupRestore.BackupManager.Export;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// a data structure class wraped Server binding Information.
    /// </summary>
    public class ServerBindingInfo
    {
        public String HostHeader { get; set; }
        /// <summary>
        /// Any int is accepted, including values outside the TCP port range 0 to 65535; zero until
        /// set.
        /// </summary>
        public int Port { get; set; }        
    }
}
