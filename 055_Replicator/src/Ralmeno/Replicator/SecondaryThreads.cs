using System;
using System.Collections.Generic;
using Ralmeno.Transfer;
using Ralmeno.Common;
using Ralmeno.DocAve.Replicator.Data;
using Ralmeno.Replicator.SPWrapper;
using Ralmeno.DocAve.Replicator.Control;
using Ralmeno.DocAve.Replicator.Common.DataType;
using Ralmeno.DocAve.Replicator.Common.Util;
using Ralmeno.DocAve.Common;
using Ralmeno.DocAve.Replicator.Common;
using Ralmeno.DocAve.Replicator.DatabaseManager;
using Ralmeno.DocAve.Replicator.Data.CacheData;
using Ralmeno.SharePoint.WebService.Administration.AdservJob;
using Ralmeno.SharePoint.WebService.DocAveSP;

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
