using System;
using Microsoft.SharePoint;
using Ralmeno.DataTransfer;
using System.Net.Sockets;
using Ralmeno.Transfer;
using System.ServiceProcess;
using Ralmeno.DocAve.Replicator.Data;
using System.Runtime.Remoting.Contexts;
using Ralmeno.Common;
using Ralmeno.DocAve.Business.Gadget.SettingConfig;
using Ralmeno.DocAve.Replicator.Control;
using Ralmeno.DocAve.Replicator.Common.DataType;
using Ralmeno.Replicator.SPWrapper;
using Ralmeno.DocAve.Replicator.Common;
using Ralmeno.Replicator.Control;
using Ralmeno.DocAve.Replicator.Data.CacheData;
using Ralmeno.DocAve.Replicator.Common.Util;
using Ralmeno.DocAve.Replicator.Data.DataConfig;
using Ralmeno.Replicator.Task;
using Ralmeno.DocAve.Replicator.Common.Error;
using Ralmeno.DocAve.Replicator.Data.LogData;
using Ralmeno.DocAve.Common.Authority;
using Ralmeno.SharePoint.WebService.AppDataCacheManager.AppData;
using Ralmeno.DocAve.ReplicatorPlugin.Recycle;
using Ralmeno.DocAve.Messager;
using Ralmeno.DocAve.Replicator.Common.ExceptionHandle;
using Ralmeno.DocAve.Common.Encoder;
using Ralmeno.ProductIntegration.IntegrationBase.ProductIntegrate;
using Ralmeno.ProductIntegration.IntegrationBase.IntegrationService;
using Ralmeno.DataProvide;

namespace Ralmeno.Replicator {
    [AveVersion("$Revision: 120605 $")]
    public class ReplicatorSecondaryMain {
        static EvtaBex mLog;
        static MessageRelayStation mMessageRelay;
        static string mPlanId;
        static string mJobId;
        static ReplicatorJobConfig mJobConfig;
        /// <summary>
        /// Created with the type, so it exists before any lock on it runs.
        /// </summary>
        static object mLockObj = new object();
        /// <summary>
        /// Holds DateTime.MinValue until assigned.
        /// </summary>
        static DateTime mTimeOut;
        static IReplicatorReport mRootReport;
        static ReportItemQueue mReportQueue;
        static bool mQuit = false;
        static string[] mArgs;
        static bool mIsFirstStart = true;
        /// <summary>
        /// Delegate type passed to SPSecurity.RunWithElevatedPrivileges. Null until assigned.
        /// </summary>
        static SPSecurity.CodeToRunElevated mElevatedCode;
    }
}
