/*
 * Enumerates the four event job kinds, backup, delete, file moved and check-out, numbered 0 to 3
 * in declaration order.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 107475 $")]
    public enum EventJobType
    {
        BackupJob,

        DeleteJob,

        FileMovedJob,

        CheckOutJob
    }
}
