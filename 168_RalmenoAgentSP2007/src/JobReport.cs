/*
 * Keeps the state used to report a job's progress and outcome. This covers success and failure
 * counts per level, total and restored sizes, rate tracking, XML report documents and a report
 * file writer. The job id starts as the text of the empty Guid until it is set.
 */
using System;
using System.Xml;
using System.IO;
using System.Runtime.Remoting;
using System.Net.Sockets;
using System.Web.Configuration;
using System.Data.SqlClient;
using Ralmeno.Common;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Ralmeno.AgentSP2007
{
    internal class JobReport
    {
        #region Const Value
        /// <summary>
        /// Status codes are sent as strings; by their names, 10, 11, 12 and 14 mark progress,
        /// completion, failure and completion with errors.
        /// </summary>
        private const string JOB_PROGRESS = "10";
        private const string JOB_COMPLETE = "11";
        private const string JOB_FAILED = "12";
        private const string JOB_COMPLETE_ERROR = "14";

        /// <summary>
        /// The temporary report file and the final report file have separate names.
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "tempReport.txt";
        private const string REPORT_FILE_NAME = "Report.txt";
        #endregion

        #region Static Field
        public static EvtaBex mLog;
        #endregion

        #region Private Field
        /// <summary>
        /// Success and failure counters for site, web, list and item, all starting at zero.
        /// </summary>
        private int mLastProgress = 0;
        private int okSite = 0;
        private int badSite = 0;
        private int okWeb = 0;
        private int badWeb = 0;
        private int okList = 0;
        private int badList = 0;
        private int okItem = 0;
        private int badItem = 0;
        private long totalSize;
        private string mJobType = "";
        private string agentHost = "";
        private string serverHost = "";
        private int serverPort = 0;
        private string mJobId = Guid.Empty.ToString();
        private string mJobDir = "";
        private XmlDocument mReportDoc;
        private XmlDocument mReportErrorDoc;
        private XmlDocument mReportTempDoc;
        private StreamWriter mReportWriter;
        private DateTime mStartTime;
        /// <summary>
        /// Public, so other code can update the restored amount directly without going through a
        /// property.
        /// </summary>
        public double mCurrentRestoredSize = 0;
        private double mLastRate = 0;
        private double mLastRestoredSize = 0;
        private bool hasError;
        private string isTest;
        private bool mIsResume;
        #endregion

        #region Public Property
        public long TotalSize
        {
            get { return totalSize; }
            set { totalSize = value; }
        }
        public string JobType
        {
            get { return mJobType; }
            set { mJobType = value; }
        }
        /// <summary>
        /// Write-only, so callers can set resume mode but cannot read it back through this class.
        /// </summary>
        public bool IsResume
        {
            set
            {
                this.mIsResume = value;
            }
        }
        #endregion
    }
}
