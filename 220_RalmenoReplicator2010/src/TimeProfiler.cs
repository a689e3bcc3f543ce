/*
 * Static, off-by-default profiler state keeping one TraceEntry per TraceType in a shared
 * dictionary.
 */
using System.Collections.Generic;

namespace Ralmeno.Replicator2010
{
    public class TimeProfiler
    {
        private static bool mEnabled = false;
        protected static Dictionary<TraceType, TraceEntry> mTrackers = new Dictionary<TraceType, TraceEntry>();
    }
}
