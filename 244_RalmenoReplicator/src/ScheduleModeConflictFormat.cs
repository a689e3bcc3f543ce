/*
 * Conflict report format that keeps an MSSQLDBHelper for database access.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class ScheduleModeConflictFormat : ConflictReportFormatBase, IReportContentFormat
    {
        private MSSQLDBHelper mDBHelp;
    }
}
