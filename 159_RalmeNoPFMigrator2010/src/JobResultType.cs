using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Default numbering gives jobReport = 0 and failedItem = 1. Reordering the members changes
    /// those values.
    /// </summary>
    [AveVersionAttribute("$Revision: 115144 $")]
    public enum JobResultType
    {
        /// <summary>
        /// Show the whole information about the job.
        /// </summary>
        jobReport,
        /// <summary>
        /// Show the list of item which failed.
        /// </summary>
        failedItem
    }
}
