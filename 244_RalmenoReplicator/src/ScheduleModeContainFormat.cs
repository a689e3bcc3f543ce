/*
 * Report content format that keeps an MSSQLDBHelper for database access.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class ScheduleModeContainFormat : ReportContentFormatBase, IReportContentFormat
    {
        private MSSQLDBHelper mDBHelp;
    }
}
