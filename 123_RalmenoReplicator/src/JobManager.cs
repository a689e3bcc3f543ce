/*
 * JobManager keeps jobs in waiting, running and failed lists, with a concurrency limit, stop and
 * pause flags, the last run time and two events for idle and emergency notification.
 */
using System;
using System.Collections.Generic;



using Ralmeno.DataTransfer;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    public class JobManager
    {
        public bool IsNoJobRunning
        {
            get;
        }

        private const int MAX_JOB_RUN_TIME = 20;

        private const int MAX_NO_JOB_RUNNING_TIME = 60;

        private List<JobBase> mWaitingForRunJobQueue;

        private List<JobBase> mRunningJobQueue;

        private List<JobBase> mFailedJobQueue;

        private List<int> mEventSecondaryJob;

        private int mMaxCurrentJobNumber;

        private bool mIsStopped;

        private bool mIsPause;

        public DateTime LastRunJobTime;

        private static EvtaBex mLog;

        /// <summary>
        /// Handlers are ScheduleIdleWorker delegates, which take no arguments and return nothing;
        /// raising an event with no subscribers throws unless checked for null.
        /// </summary>
        public event ScheduleIdleWorker ScheduleIdleEvent;

        public event ScheduleIdleWorker EmergencyEvent;
    }
}
