/*
 * Tracks the state of a job report: request and agent type, job id, node totals, and a
 * succeed-with-error flag. It also holds four fixed marker strings for progress, completion,
 * failure and success with errors.
 */
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class SPDR2007JobReport
    {
        /// <summary>
        /// mLog has no initializer, so it stays null until the class assigns it.
        /// </summary>
        private EvtaBex mLog;

        public readonly string JOB_PROGRESS = "#!VCMsg:JobProgress!#";
        public readonly string JOB_COMPLETE = "#!VCMsg:JobComplete!#";
        public readonly string JOB_FAILED = "#!VCMsg:JobFailed!#";
        public readonly string JOb_SUCCEEDWITHERROR = "#!VCMsg:JobSucceedWithError!#";

        public string mRequestType;
        public string mAgentType;
        public string mJobId;
        public int mTotalBackupNode;
        public int mTotalFailedNode;
        public bool mSucceedWithError;

        private int mCurrentNode;
        private int mProgress;

        /// <summary>
        /// This read-only view exposes the private mCurrentNode counter.
        /// </summary>
        public int FinishedNodeCount { get { return mCurrentNode; } }

    }
}
