using System;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Lock kept for one small job on a URL; serializable so it can be stored or sent along with
    /// the job.
    /// </summary>
    [Serializable]
    public class WebLock
    {
        Guid _farmId;
        Guid _smallJobId;
        string _url;
        AccessMode _mode;
        /// <summary>
        /// Starts at construction time, so a new lock counts as active until one
        /// SmallJobConfig.TimeSpanTest interval has passed.
        /// </summary>
        DateTime _lastUpdate = DateTime.Now;

        /// <summary>
        /// Last update time of this lock.
        /// </summary>
        public DateTime LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }

        bool _leaveFlag;
        /// <summary>
        /// Whether the small job has written back job result and exited.
        /// </summary>
        public bool LeaveFlag {
            get { return _leaveFlag; }
            set { _leaveFlag = value; }
        }

        /// <summary>
        /// Farm of the small job.
        /// </summary>
        public Guid FarmId {
            get { return _farmId; }
        }

        /// <summary>
        /// Id of small-job being protected with this lock.
        /// </summary>
        public Guid SmallJobId {
            get { return _smallJobId; }
        }

        public string Url {
            get { return _url; }
        }

        /// <summary>
        /// Access mode
        /// </summary>
        public AccessMode Mode {
            get {
                return _mode;
            }
            set {
                _mode = value;
            }
        }

        /// <summary>
        /// it has to be kept alive.
        /// </summary>
        public bool IsNeedUpdate {
            get { 
                // A lock with an empty small-job id never needs keep-alive; neither does one
                // already inactive.
                return this._smallJobId.ToString() != Guid.Empty.ToString() && !this.IsInactive;
            }
        }

        public bool IsInactive {
            get {
                // TimeSpanTest is read as ticks of 100 ns, so 600,000,000 means 60 seconds without
                // an update.
                return DateTime.Now.Subtract(_lastUpdate) > 
                    TimeSpan.FromTicks( SmallJobConfig.TimeSpanTest );
            }
        }

    }
}
