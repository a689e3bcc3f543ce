/*
 * ToolInfo describes one scheduled tool: its name, enabled flag and start time, and an interval
 * given as a step count with an IntervalUnit, plus a read-only Interval.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    class ToolInfo
    {
        public string ToolName
        {
            get;
            set;
        }

        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// A long step count, read together with IVUnit.
        /// </summary>
        public long IntervalStep
        {
            get;
            set;
        }

        public IntervalUnit IVUnit
        {
            get;
            set;
        }

        public DateTime StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Getter-only, so outside code sets IntervalStep and IVUnit rather than Interval.
        /// </summary>
        public long Interval
        {
            get;
        }

        private static EvtaBex mLog;

        private string mToolName;

        private bool mEnabled;

        private long mIntervalStep;

        private IntervalUnit mIntervalUnit;

        private long mInterval;

        private DateTime mStartTime;
    }
}
