/*
 * JobBase is the common state of the event jobs: id, completion flag, job type, details and leaf
 * ids, retry count, ready flag and start time, plus a relay station, mapping config, messages and
 * a root report.
 */
using System;
using System.Collections.Generic;



using Ralmeno.Common;

using Ralmeno.DataTransfer;

using Microsoft.SharePoint;


namespace Ralmeno.Replicator
{
    public class JobBase
    {
        public bool IsComplete
        {
            // Getter-only, so outside code can only read completion, while derived jobs reach the
            // protected mIsComplete.
            get;
        }

        public Guid ID
        {
            get;
        }

        protected MessageRelayStation mMessageRelay;

        protected ReplicatorMappingConfig mConfig;

        public EventJobType mEventJobType;

        protected bool mIsComplete;

        protected string mErrorMsg;

        protected string mResponseMessage;

        protected string mWebName;

        protected int mCurrentThreadID;

        protected IReplicatorReport mRootReport;

        public List<JobDetailList> mJobDetails;

        public List<Guid> mLeafNodeIDS;

        public int RetryTimes;

        public bool ReadyToRun;

        public DateTime JobStartTime;

        /// <summary>
        /// Protected static: one EvtaBex shared by JobBase and every derived job.
        /// </summary>
        protected static EvtaBex mLog;
    }
}
