/*
 * Keeps job report state in static fields, so the job id, progress, state and error text are
 * shared by the whole process.
 */
using System;
using System.Timers;
using Ralmeno.Common;
using System.Data.SqlClient;

namespace Ralmeno.AgentMigratorDirect2007
{
    public class JobReport
    {
        /// <summary>
        /// Event levels run from error (-2000) to debug (1000) in steps of 1000.
        /// </summary>
        public const int ERROR_EVENT = -2000;
        public const int WARNING_EVENT = -1000;
        public const int INFO_EVENT = 0;
        public const int DEBUG_EVENT = 1000;

        public static EvtaBex mLog = null;
        public static string mJobId = null;
        public static int mProgress = 0;

        public static string mFailedReason;
        public static int mState = 0;
        public static string mErrorMsg = null;
        public static string mServerName = null;
        public static string mAgentHost = null;
        public static int mPort = 0;
        public static int mTimeOut = 0;
        /// <summary>
        /// Zero ticks is the earliest DateTime, so any real time compares as later.
        /// </summary>
        private static DateTime mLastUpdateTime = new DateTime(0);
    }
}
