/*
 * Control report format that keeps an MSSQLDBHelper for database access.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    public class ScheduleContainerContrleReportFormat : ContrleReportFormatBase, IReportContentFormat
    {
        private MSSQLDBHelper mDBHelp;
    }
}
