using System;
using Microsoft.SharePoint;
using Ralmeno.DataTransfer;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Runtime.Remoting.Contexts;
using Ralmeno.Common;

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
