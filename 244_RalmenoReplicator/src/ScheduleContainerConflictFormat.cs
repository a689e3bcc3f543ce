using Ralmeno.Replicator.ReportPlatform;
using Ralmeno.Common;
using Ralmeno.ReplicatorDBManager;

namespace Ralmeno.Replicator
{
    public class ScheduleContainerConflictFormat : ConflictReportFormatBase, IReportContentFormat
    {
        /// <summary>
        /// No initializer, so the helper is null until assigned.
        /// </summary>
        private MSSQLDBHelper mDBHelp;
    }
}
