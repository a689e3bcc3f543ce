/*
 * Models diagnostics settings as a tree. SPDiagnosticsServiceBaseWrapper holds a list of areas,
 * each SPDiagnosticsAreaInfo holds a list of categories, and each SPDiagnosticsCategoryInfo keeps
 * its event and trace severity as strings. SPDiagnosticsServiceWrapper inherits that tree and adds
 * flat logging, flood-protection and error-reporting values. Every list starts null, and no type
 * checks the severity text or the numeric ranges.
 */
using System.Collections.Generic;
using BackupRestore.BackupManager.ObjectModel;
using BackupRestore.BackupManager.Export;
using Ralmeno.Common;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SPDiagnosticsAreaInfo
    {
        public string Name { get; set; }
        public List<SPDiagnosticsCategoryInfo> Categories { get; set; }
    }

    public class SPDiagnosticsCategoryInfo
    {
        public string Name { get; set; }
        /// <summary>
        /// Stored as text rather than an enum, so any string is accepted, including null.
        /// </summary>
        public string EventSeverity { get; set; }
        public string TraceSeverity { get; set; }
    }

    public class SPDiagnosticsServiceBaseWrapper : FarmPersistedObject
    {
        public List<SPDiagnosticsAreaInfo> Areas { get; set; }
    }

    public class SPDiagnosticsServiceWrapper : SPDiagnosticsServiceBaseWrapper
    {
        public bool AllowLegacyTraceProviders { get; set; }
        public bool CEIPandWatsonPopupSeen { get; set; }
        public bool CEIPEnabled { get; set; }
        public int DaysToKeepLogs { get; set; }
        public bool DownloadErrorReportingUpdates { get; set; }
        public bool ErrorReportingAutomaticUpload { get; set; }
        public bool ErrorReportingEnabled { get; set; }
        public bool EventLogFloodProtectionEnabled { get; set; }
        public int EventLogFloodProtectionNotifyInterval { get; set; }
        public int EventLogFloodProtectionQuietPeriod { get; set; }
        public int EventLogFloodProtectionThreshold { get; set; }
        public int EventLogFloodProtectionTriggerPeriod { get; set; }
        public int LogCutInterval { get; set; }
        public int LogDiskSpaceUsageGB { get; set; }
        public string LogLocation { get; set; }
        /// <summary>
        /// Separate from LogDiskSpaceUsageGB; nothing here ties the size value to this flag.
        /// </summary>
        public bool LogMaxDiskSpaceUsageEnabled { get; set; }
        public int LogsToKeepInternal { get; set; }
        public int ScriptErrorReportingDelay { get; set; }
        public bool ScriptErrorReportingEnabled { get; set; }
        public bool ScriptErrorReportingRequireAuth { get; set; }
    }
}
