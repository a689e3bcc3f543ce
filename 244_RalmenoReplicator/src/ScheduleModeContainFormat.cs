using Ralmeno.Replicator.ReportPlatform;
using Ralmeno.Common;
using Ralmeno.ReplicatorDBManager;

namespace Ralmeno.Replicator
{
    public class ScheduleModeContainFormat : ReportContentFormatBase, IReportContentFormat
    {
        /// <summary>
        /// Starts null; assign it before it is used.
        /// </summary>
        private MSSQLDBHelper mDBHelp;
    }
}
