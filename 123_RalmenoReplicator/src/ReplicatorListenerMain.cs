/*
 * ReplicatorListenerMain keeps process-wide listener state in static fields: the relay station,
 * event manager, network, handler register, job manager, mapping category and report queue, plus
 * stop, update, restart and new-web-check flags. Several flags sit beside lock objects named after
 * them, such as mIsStopLock for mIsStop and mIsNowUpdatingLock for mIsNowUpdating.
 */
using System;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Microsoft.Win32;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Security.Principal;
using System.Xml.Serialization;
using System.Security.AccessControl;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 116024 $")]
    public class ReplicatorListenerMain
    {
        public static bool IsStoppedMode
        {
            get;
            set;
        }

        private static EvtaBex mLog;

        /// <summary>
        /// this field is determine whether the listener should exit or not.
        /// </summary>
        private static bool mIsStop;

        /// <summary>
        /// Used with lock, this only needs to be one shared reference; its contents never matter.
        /// </summary>
        private static object mIsStopLock;

        private static MessageRelayStation mMessageRelay;

        private static EventManager mEventManager;

        private static IReplicatorReport mRootReport;

        /// <summary>
        /// Public static, so any code can reach the report queue without an instance.
        /// </summary>
        public static ReportItemQueue mReportQueue;

        private static EventNetWork mEventNetWork;

        /// <summary>
        /// Indicates whether or not to return to the operation status now.
        /// </summary>
        private static bool mIsNowUpdating;

        private static RegisterHandler mHandlerRegister;

        /// <summary>
        /// Public static like mReportQueue, so the job manager is reachable from anywhere in the
        /// process.
        /// </summary>
        public static JobManager mJobManager;

        public static MappingCategory mMappingCategory;

        private static TimeSpan mLogCacheSpan;

        private static string mLogCacheFolder;

        private static object mIsNowUpdatingLock;

        private static object mLogCheckNewWebAddedEventLock;

        private static object mLogUpdateEventReceiverLock;

        /// <summary>
        /// Lock object named after mCheckingNewWeb, declared just below.
        /// </summary>
        private static object mCheckingNewWebLock;

        private static bool mCheckingNewWeb;

        private static bool mNeedContinueCheck;

        /// <summary>
        /// A DateTime field holds DateTime.MinValue until it is assigned.
        /// </summary>
        private static DateTime mLastVacummDate;

        /// <summary>
        /// Also DateTime.MinValue until assigned.
        /// </summary>
        private static DateTime mLastRestartTime;

        private static bool mRestarting;
    }
}
