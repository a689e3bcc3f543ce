/*
 * Describes one solution package on a FarmPersistedObject: its id, locale, content flags,
 * deployment state, and the servers and web applications it is deployed to. Both target lists
 * start null, and nothing ties Deployed or DeploymentState to their contents.
 */
using System;
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.PrimaryBackup;
using Ralmeno.Common;
using System.DirectoryServices;
using BackupRestore.BackupManager.CoreProcess;
using BackupRestore.BackupManager.Export;
using Microsoft.SharePoint.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 123230 $")]
    public class SPSolutionWrapper : FarmPersistedObject
    {
        /// <summary>
        /// An instance field, unlike the static mLog in other wrappers, so each SPSolutionWrapper
        /// calls EvtaBex.GetDefaultLogger() when it is constructed.
        /// </summary>
        private EvtaBex mLog = EvtaBex.GetDefaultLogger();

        public Guid SolutionId { get; set; }
        public uint LocaleId { get; set; }
        public bool ContainsCasPolicy { get; set; }
        public bool ContainsGlobalAssembly { get; set; }
        public bool ContainsWebApplicationResource { get; set; }
        public bool Deployed { get; set; }
        public bool IsWebPartPackage { get; set; }
        public SPSolutionDeploymentState DeploymentState { get; set; }

        public List<string> DeployedServers { get; set; }
        public List<string> DeployedWebApplications { get; set; }
        public bool localDeployment { get; set; }        
    }
}
