/*
 * Distinguishes a job report result (0) from a failed item result (1).
 */
using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 111829 $")]
    public enum JobResultType
    {
        jobReport = 0,
        failedItem = 1
    }
}
