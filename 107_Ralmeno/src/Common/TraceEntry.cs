/*
 * Accumulates timing for one traced operation: last call time, call count, total and maximum
 * duration, plus HiPerfTimer objects keyed by int.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.Common
{
    using Win32;
    public class TraceEntry
    {
        public DateTime LastCalled = DateTime.MinValue;
        
        public long CalledTimes = 0;
        public long TotalDuration = 0;
        public long MaxDuration = 0;
        private Dictionary<int, HiPerfTimer> mTimers = new Dictionary<int, HiPerfTimer>();
    }
}
