/*
 * Stores HTTP throttle switches, a refresh interval and a sample count, plus a list of performance
 * monitor records. The ints accept zero or negative values, and the list starts null.
 */
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using Ralmeno.Common;
using BackupRestore.BackupManager.PrimaryBackup.ObjectModel;
using BackupRestore.BackupManager.Export;
using Microsoft.SharePoint.Administration;
using Ralmeno.Sms;


namespace Ralmeno.VCSPFarm
{
    public class SPHttpThrottleSettingsInfo : FarmPersistedObject
    {
        public bool PerformThrottle { get; set; }
        public int RefreshInterval { get; set; }
        public int NumberOfSamples { get; set; }
        public List<SPPerformanceMonitorCreationDataInfo> PerformanceMonitorsInfos { get; set; }
    }
}
