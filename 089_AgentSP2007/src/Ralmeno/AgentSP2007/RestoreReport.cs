/*
 * Holds the state for one job's restore report. It keeps a writer for the report text file and
 * separate XML documents for in-place and out-of-place results, errors, item entries, info and
 * temporary data. It also keeps paired success and failure counters for sites, webs, lists,
 * folders and items, plus a running data size.
 */
using System.IO;
using System.Xml;
using Ralmeno.Common;

using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;


namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Maintain restore report of current job 
    /// </summary>
    [AveVersion("$Revision: 109559 $")]
    public class RestoreReport
    {
        /// <summary>
        /// There are two file names: a temporary report file and the final Report.txt.
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "tempReport.txt";
        private const string REPORT_FILE_NAME = "Report.txt";
        private static EvtaBex mLog;
        private RestoreConfig mConfig;

        private static RestoreReport mReport;

        /// <summary>
        /// Because this lock object is private, no outside code can take the same lock and block
        /// progress updates.
        /// </summary>
        private object progressLock = new object();

        private StreamWriter mReportWriter;
        private XmlDocument mReportDoc;
        private XmlDocument mReportDocOOP;
        private XmlDocument mReportItemDoc;

        private XmlDocument mReportErrorDoc;
        private XmlDocument mReportErrorDocOOP;
        private XmlDocument mReportItemErrorDoc;

        private XmlDocument mReportInfoDoc;
        private XmlDocument mReportTempDoc;

        /// <summary>
        /// Both summary flags start true, while every counter below starts at zero.
        /// </summary>
        private bool isFirstSummary = true;
        private bool isNoSummary = true;
        private int okSite = 0, badSite = 0;
        private int okWeb = 0, badWeb = 0;
        private int okList = 0, badList = 0;
        private int okItem = 0, badItem = 0;
        /// <summary>
        /// The size is a long so that it can grow past int's limit of 2,147,483,647.
        /// </summary>
        private long dataSize = 0;
        private int okFolder = 0, badFolder = 0;

        private XmlDocument failedXmlDoc;

    }
}
