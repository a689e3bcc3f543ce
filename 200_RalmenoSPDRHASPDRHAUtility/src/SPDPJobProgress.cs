/*
 * Tracks one job's progress: request and agent type, job id, total and failed node counts, and a
 * succeeded-with-error flag. It also keeps private current-node and progress values.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;

    public class SPDPJobProgress
    {
        private EvtaBex mLog;

        public readonly string JOB_PROGRESS;
        public readonly string JOB_COMPLETE;
        public readonly string JOB_FAILED;
        public readonly string JOb_SUCCEEDWITHERROR;

        public string mRequestType;
        public string mAgentType;
        public string mJobId;
        public int mTotalBackupNode;
        public int mTotalFailedNode;
        public bool mSucceedWithError;
        private int mCurrentNode;
        private int mProgress;
    }
}
