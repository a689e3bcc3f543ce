/*
 * Control report format that keeps an MSSQLDBHelper for database access.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class ScheduleContrleReportFormat : ContrleReportFormatBase, IReportContentFormat
    {
        private MSSQLDBHelper mDBHelp;
    }
}
