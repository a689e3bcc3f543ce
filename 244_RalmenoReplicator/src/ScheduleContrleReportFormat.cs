using Ralmeno.Replicator.ReportPlatform;
using Ralmeno.Common;
using Ralmeno.ReplicatorDBManager;

namespace Ralmeno.Replicator
{
    public class ScheduleContrleReportFormat : ContrleReportFormatBase, IReportContentFormat
    {
        /// <summary>
        /// Null until assigned, since the field has no initializer.
        /// </summary>
        private MSSQLDBHelper mDBHelp;
    }
}
