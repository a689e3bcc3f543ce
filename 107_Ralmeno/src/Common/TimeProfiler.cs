/*
 * Shares static state: an enabled flag and TraceEntry trackers keyed by TraceType.
 */
using System.Collections.Generic;

namespace Ralmeno.Common
{
    public class TimeProfiler
    {
        private static bool mEnabled;

        protected static Dictionary<TraceType, TraceEntry> mTrackers;
    }
}
