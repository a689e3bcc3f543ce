using Ralmeno.Replicator.ReportPlatform;
using Ralmeno.Common;
using Ralmeno.ReplicatorDBManager;

namespace Ralmeno.Replicator
{
    public class ScheduleModeFormat : ReportContentFormatBase, IReportContentFormat
    {
        /// <summary>
        /// Null by default until the helper is assigned.
        /// </summary>
        private MSSQLDBHelper mDBHelp;
    }
}
