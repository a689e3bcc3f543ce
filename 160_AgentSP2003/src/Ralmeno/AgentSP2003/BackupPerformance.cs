/*
 * Holds static job progress and transfer-rate values shared across the process, plus the XML
 * template used to report them.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2003
{
    public class BackupPerformance
    {
        /// <summary>
        /// A composite format string with placeholders {0} through {6}, so formatting it needs
        /// seven arguments in this order: log type, job id, agent, elapsed time, left time, rate
        /// and size.
        /// </summary>
        public const string MESSAGE_JOB_REPORT_RATE = "<Request type=\"14\" agentType=\"8388608\" ><Log type=\"{0}\" jobId=\"{1}\" agent=\"{2}\" elapsedTime=\"{3}\" leftTime=\"{4}\" rate=\"{5}\" size=\"{6}\" ></Log></Request>";

        public static int mProgress = 0;

        public static DateTime mStartTime = DateTime.MinValue;

        public static TimeSpan mElapsedTime = new TimeSpan(0);

        public static Decimal mRestoreSpeed = 0;

        public static System.Collections.ArrayList mAverageSpeed = new System.Collections.ArrayList();

        public static TimeSpan mLeftTime = new TimeSpan(0);

        public static bool mSendingJobRate = false;

        public static long MigrationTotalSize = 0;

        public static long MigrationCurRestoreSize = 0;

        public static long MigrationPreRestoreSize = 0;
    }
}
