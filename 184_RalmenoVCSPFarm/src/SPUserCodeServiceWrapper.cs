/*
 * Aggregates user code service settings on a FarmPersistedObject and links the related records: a
 * popularity load balancer, resource measures, solution validators and execution tiers. Each link
 * starts null, and each list may be empty or hold duplicates, since nothing here validates them.
 */
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPUserCodeServiceWrapper : FarmPersistedObject
    {
        public bool AlwaysRecycleAppDomains { get; set; }
        public string AspNetRootFolder { get; set; }
        public int DataAggregationInterval { get; set; }
        public SPUserCodePopularityLoadBalancerProviderInfo LoadBalancer { get; set; }
        public List<SPResourceMeasureInfo> ResourceMeasures { get; set; }
        public int ResourceUsageRetentionDays { get; set; }
        public string SecurityPolicyFileCore { get; set; }
        public int ServicePort { get; set; }
        public List<SPDefaultSolutionValidatorInfo> SolutionValidators { get; set; }
        /// <summary>
        /// Kept as a separate string; nothing here recomputes it from SolutionValidators.
        /// </summary>
        public string SolutionValidatorsHash { get; set; }
        public List<SPUserCodeExecutionTierInfo> Tiers { get; set; }
        public bool UseLocalServerOnly { get; set; }
        public int WorkerProcessExecutionTimeout { get; set; }
        public int WorkerProcessRecycleTime { get; set; }
    }
}
