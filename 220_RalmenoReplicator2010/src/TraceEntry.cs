/*
 * Per-trace counters: last call time, number of calls, and total and maximum durations, plus a
 * private map of timers keyed by integer.
 */
using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public class TraceEntry
    {
        private Dictionary<int, AvePerformanceTimer> mTimers;
        public DateTime LastCalled;
        public long CalledTimes;
        public long TotalDuration;
        public long MaxDuration;
    }
}
