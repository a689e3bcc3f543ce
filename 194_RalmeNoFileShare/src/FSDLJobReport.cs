/*
 * Holds one job's report state: request and agent type, job ID, node totals, and private
 * current-node and progress counters. It also defines string status codes for progress,
 * completion, completion with errors and failure.
 */
using System.IO;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    public class FSDLJobReport
    {
        #region Field
        /// <summary>
        /// This is an instance field, unlike the static EvtaBex in the other classes, so each
        /// report builds its own.
        /// </summary>
        private EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");
        /// <summary>
        /// The codes are strings, so compare them as text, not as numbers.
        /// </summary>
        public const string FSDL_JOB_PROGRESS = "10";
        public const string FSDL_JOB_COMPLETE = "11";
        public const string FSDL_JOB_COMPLETEWITHERROR = "14";
        public const string FSDL_JOB_FAILED = "12";
        public string mRequestType;
        public string mAgentType;
        public string mJobId;
        public int mTotalBackupNode;
        public int mTotalFailedNode;
        int mCurrentNode;
        int mProgress;
        #endregion
    }
}
