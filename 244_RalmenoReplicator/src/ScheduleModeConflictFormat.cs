using Ralmeno.Replicator.ReportPlatform;
using Ralmeno.Common;
using Ralmeno.ReplicatorDBManager;

namespace Ralmeno.Replicator
{
    public class ScheduleModeConflictFormat : ConflictReportFormatBase, IReportContentFormat
    {
        /// <summary>
        /// The helper has no initializer and is null until set.
        /// </summary>
        private MSSQLDBHelper mDBHelp;
    }
}
