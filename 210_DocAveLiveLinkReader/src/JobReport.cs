using System.Collections.Generic;
using Ralmeno.Common;
using System.Xml;
using System.IO;
using DocAveLiveLinkReader;

namespace DocAveLiveLinkReader
{
    /**
     * About errorlevel
     *  Item 0，List 1，Web 2, Other/Unkonwn -1.
     */
    public class JobReport
    {
        #region constances
        /// <summary>
        /// Status codes are strings, not numbers; 13 is not among them.
        /// </summary>
        private const string JOB_PROGRESS = "10";
        private const string JOB_COMPLETE = "11";
        private const string JOB_FAILED = "12";
        private const string JOB_COMPLETE_ERROR = "14";
        private const string TEMP_REPORT_FILE_NAME = "tempReport_Livelink.txt";
        private const string REPORT_FILE_NAME = "Report_Livelink.txt";
        #endregion
        /// <summary>
        /// Public and static, so every report shares one logger and any code can replace it.
        /// </summary>
        public static EvtaBex mLog;

        private int mLastProgress;

        /// <summary>
        /// Success and failure are counted separately at each level: site, web, list and item.
        /// </summary>
        private int okSite;
        private int badSite;
        private int okWeb;
        private int badWeb;
        private int okList;
        private int badList;
        private int okItem;
        private int badItem;
        /// <summary>
        /// A long, so totals past 2,147,483,647 bytes stay exact.
        /// </summary>
        private long totalSize;

        private string agentHost;
        private string serverHost;
        private int serverPort;
        private string mJobId;
        private string mJobDir;

        private XmlDocument mReportDoc;
        private XmlDocument mReportErrorDoc;
        private XmlDocument mReportTempDoc;

        private StreamWriter mReportWriter;

        private bool hasError; // when hasError changed to true, mReportWriter start working.
        // total data size
        /**
         * This property is a total data size. Not count in file size. when you create a file, 
         * the property will add filesize . The time is before compress. 
         */
        public long TotalSize
        {
            get
            {
                return this.totalSize;
            }
            // The setter replaces the total outright, so adding a file's size is up to the caller.
            set
            {
                this.totalSize = value;
            }
        }
    }
}
