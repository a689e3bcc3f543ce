/*
 * Records one job's outcome: paired success and failure counters for sites, webs, lists and items,
 * a license total, size and rate figures for estimating progress, and three XML documents and
 * three text writers for its reports. Status codes and report file names are fixed string
 * constants. Two public fields let outside code update the restored size and migrated-byte totals
 * directly.
 */
#region

using System;
using System.IO;
using System.Xml;
using Microsoft.SharePoint;
using Ralmeno.Common;

#endregion

namespace Ralmeno.AgentSP2007
{
    public class JobReport
    {
        public static EvtaBex mLog;

        /// <summary>
        /// Status codes are strings, so they compare by text; the set jumps from "12" to "14",
        /// leaving no "13".
        /// </summary>
        private const string JOB_PROGRESS = "10";

        private const string JOB_COMPLETE = "11";

        private const string JOB_FAILED = "12";

        private const string JOB_COMPLETE_ERROR = "14";

        /// <summary>
        /// Bare file names with no directory part; opened as they stand, they would resolve against
        /// the process's current directory.
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "tempReport.txt";

        private const string REPORT_FILE_NAME = "Report.txt";

        private int mLastProgress;

        /// <summary>
        /// Each counter starts at 0, also the int default; past int.MaxValue (2,147,483,647) an
        /// unchecked increment wraps to a negative number.
        /// </summary>
        private int okSite = 0;

        private int badSite = 0;

        private int okWeb = 0;

        private int badWeb = 0;

        private int okList = 0;

        private int badList = 0;

        private int okItem = 0;

        private int badItem = 0;

        /// <summary>
        /// A long keeps totals above int.MaxValue without overflow.
        /// </summary>
        private long mLicenseTotalSize;

        private string agentHost;

        private string serverHost;

        private int serverPort;

        private string mJobId;

        private string mJobDir;

        private XmlDocument mReportDoc;

        private XmlDocument mReportErrorDoc;

        private XmlDocument mReportTempDoc;

        /// <summary>
        /// StreamWriter buffers its text, which reaches the file only on Flush, Close or Dispose,
        /// so output still buffered when the process ends is lost.
        /// </summary>
        private StreamWriter mReportWriter;

        private StreamWriter mConflictReportWtriter;

        private StreamWriter mCheckOutReportWriter;

        // Parameters used to estimate progress
        private DateTime mStartTime;

        /// <summary>
        /// Public, so code outside the class updates it directly; as a double it keeps fractions
        /// but counts exactly only up to 2^53.
        /// </summary>
        public double mCurrentRestoredSize;

        private double mLastRate;

        private double mLastRestoredSize;

        private bool hasError;

        /// <summary>
        /// A string rather than a bool, so any test against it has to compare text.
        /// </summary>
        private string isTest;

        /// <summary>
        /// Public long written directly by callers, so no code in this class sees each change.
        /// </summary>
        public long mTotalMigratedBytes;

        public string JobType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private string mJobType;
    }
}
