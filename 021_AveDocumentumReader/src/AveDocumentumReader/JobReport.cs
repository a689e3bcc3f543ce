/*
 * Keeps the state of a job report: status code strings, ok and bad counts for sites, webs, lists
 * and items, server and agent details, report file names and XML documents, and a writer.
 */
using System.Xml;
using System.IO;
using Ralmeno.Common;

namespace AveDocumentumReader
{
    public class JobReport
    {
        const string JOB_PROGRESS = "10";
        const string JOB_COMPLETE = "11";
        const string JOB_FAILED = "12";
        const string JOB_COMPLETE_ERROR = "14";

        public static EvtaBex mLog = new EvtaBex();
        const string TEMP_REPORT_FILE_NAME = "tempReport_EMCDocumentum.txt";

        /// <summary>
        /// This auto-property has its own hidden backing field, which is not the totalSize field
        /// below.
        /// </summary>
        public long TotalSize { get; set; }
        /// <summary>
        /// Starts at 0, so the first progress value is compared against 0.
        /// </summary>
        private int mLastProgress = 0;

        int okSite = 0;
        int badSite = 0;
        int okWeb = 0;
        int badWeb = 0;
        int okList = 0;
        int badList = 0;
        int okItem = 0;
        int badItem = 0;
        long totalSize = 0;

        string agentHost = null;
        string serverHost;
        int serverPort;
        string mJobId = "";
        string mJobDir = "";
        const string REPORT_FILE_NAME = "Report_EMCDocumentum.txt";
        XmlDocument mReportDoc = null;
        XmlDocument mReportErrorDoc = null;
        XmlDocument mReportTempDoc;
        StreamWriter mReportWriter = null;

        private bool hasError = false;
    }
}
