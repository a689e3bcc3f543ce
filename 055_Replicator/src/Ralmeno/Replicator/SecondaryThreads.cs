using System;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 114289 $")]
    public class SecondaryThreads : Ralmeno.DataTransfer.ITransferNotifier
    {
        EvtaBex mLog = null;
        Message mMessage;
        IReplicatorReport mRootReport;
        ReplicatorJobConfig mConfig = null;
        Guid mThreadJobId;
        Guid mSmallJobId;
        ReportItemQueue mReportQueue;
        
        string mappingId;
        DateTime mLastHandleData;
        /// <summary>
        /// Created empty with the object, so it is never null on first use. Dictionary.Add throws
        /// if the key already exists.
        /// </summary>
        public Dictionary<string, ReplicatorMappingConfig> mConfigCollections = new Dictionary<string, ReplicatorMappingConfig>();
        /// <summary>
        /// Read-only. Returns DateTime.MinValue until mLastHandleData is assigned.
        /// </summary>
        public DateTime LastHandleData
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return mLastHandleData; }
        }
    }
}
