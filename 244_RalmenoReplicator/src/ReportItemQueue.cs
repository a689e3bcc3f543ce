/*
 * Declares the report mode, type, rule, status and item type enumerations, plus three queue event
 * delegates that each receive a sender and the queue as an IList.
 */
using System.Collections.Generic;
using System.Collections;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// none is 0, so an unset ReportMode reads as none; Load is 4.
    /// </summary>
    public enum ReportMode
    {
        none = 0,
        normal,
        Delete,
        Dump,
        Load
    }

    [AveVersionAttribute("$Revision: 103701 $")]
    public enum ReportType
    {
        none = 0,
        BackupReport,
        RestoreReport,
        CMMainReport,
        DumpReport,
        loadReport,
        TestReport,
        DefaultReport
    }

    /// <summary>
    /// Values count up from none = 0, so FullOverWrite is 1 and IncrementalNotOverWrite is 6.
    /// </summary>
    public enum ReportRule
    {
        none = 0,
        FullOverWrite,
        FullAppend,
        FullNotOverWrite,
        IncrementalOverWrite,
        IncrementalAppend,
        IncrementalNotOverWrite
    }

    public enum ReportStatus
    {
        none = 0,
        Success,
        Failed
    }

    /// <summary>
    /// Replicator is 0, so an unset ReportItemType field reads as Replicator.
    /// </summary>
    public enum ReportItemType
    {
        Replicator = 0,
        Control
    }

    public delegate void ReporterQueueClear(object sender, IList queue);

    public delegate void ReporterQueueFulled(object sender, IList queue);

    public delegate void ReporterTimeIntervaled(object sender, IList queue);
}
