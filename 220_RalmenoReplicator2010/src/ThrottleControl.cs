/*
 * Serializable throttle settings: an enable flag, a rate value and unit for work and non-work
 * hours, work-hour bounds, work days, and a private thread count.
 */
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ThrottleControl
    {
        public bool Enable;

        public long WorkHoursRateValue;
        public int WorkHoursRateUnit;
        public long NonWorkHoursRateValue;
        public int NonWorkHoursRateUnit;
        public int WorkHoursStart;
        public int WorkHoursEnd;
        public int WorkDays;

        private int mThreadNum;
    }
}
