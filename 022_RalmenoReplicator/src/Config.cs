using System;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Job settings held as public fields with no checks, so any caller can change them.
    /// </summary>
    public class Config
    {
        #region write to is

        /// <summary>
        /// console can assign which thread to control this job.
        /// </summary>
        public int mDestRunNum;
        /// <summary>
        /// An int, not a bool like mIsTestRun. mIsCompress is an int too.
        /// </summary>
        public int mIsSyncDelete;
        /// <summary>
        /// is it testRun : default is false.
        /// </summary>
        public bool mIsTestRun;
        public int mIsCompress;
        /// <summary>
        /// the destination count : how many destinations are in the plan.
        /// </summary>
        public int mDestNum;
        /// <summary>
        /// the job id 
        /// </summary>
        public string mJobId;
        /// <summary>
        /// the job start time.
        /// </summary>
        public DateTime mJobStartTime;
        public int mPlanLevel;
        /// <summary>
        /// thisis used to find the databse.
        /// </summary>
        public string mPlanId;
        public long mQuota;
        public long mQuotaUnit;
        public long mUsingUnit;
        /// <summary>
        /// Source and destination each have their own AgentNetPathInfo object.
        /// </summary>
        public AgentNetPathInfo mSrcNetPathInfo;
        public AgentNetPathInfo mDestNetPathInfo;

        #endregion
    }
}
