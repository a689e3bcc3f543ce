/*
 * Delegate type with no parameters and no return value, the handler type of JobManager's events.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public delegate void ScheduleIdleWorker();
}
