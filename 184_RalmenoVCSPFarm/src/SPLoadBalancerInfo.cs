/*
 * Keeps a load balancer's id, URI and connected service application id as strings; none is parsed
 * as a GUID or URI here.
 */
using System;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPLoadBalancerInfo : PersistedObject
    {
        public string Id { get; set; }
        public string Uri { get; set; }
        public string ConnectedServiceApplicationId { get; set; }
    }
}
