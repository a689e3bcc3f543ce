/*
 * EventTaskPool keeps a static array of EventTask lists shared by all instances, with
 * MAX_PRIORITY_NUMBER set to 3, and remembers the last job type per instance.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public class EventTaskPool
    {
        const int MAX_PRIORITY_NUMBER = 3;

        private static List<EventTask>[] mPool;

        private EventJobType mLastEventJobType;

        private static EvtaBex mLog;
    }
}
