/*
 * Holds the state of one archive report: the config it reads from, a total and a current count,
 * paired success and failure counters for sites, webs, lists and items, a byte total, two report
 * file names, a stream writer and several XML documents for the report, its items and its errors.
 */
using System.IO;
using Ralmeno.Common;
using System.Xml;
using System.Data.SqlClient;
using AveSP2007FarmWrapper;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// 此类是用来产生key.rpt文件的类
    /// </summary>
    /// <remarks>
    /// 注意：已经没有原来的.rpt文件了
    /// </remarks>
    public class ArchiveBackupReport
    {
        Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private ArchiveBackupConfig mConfig = null;

        private int mTotal = 0;
        private int mCurrent = 0;

        private static ArchiveBackupReport mReport = null;

        private int mProcess = 0;
        private object progressLock = new object();
        
        private int okSite = 0;
        private int badSite = 0;
        private int okWeb = 0;
        private int badWeb = 0;
        private int okList = 0;
        private int badList = 0;
        private int okItem = 0;
        private int badItem = 0;

        /// <summary>
        /// A long, so the running byte total can pass the int limit of about 2 GB without
        /// overflowing.
        /// </summary>
        private long dataSize = 0;
        private XmlDocument mReportTempDoc = null;
        private bool isFirstSummary = false;
        private bool isNoSummary = false;


        /// <summary>
        /// The temporary and final report names differ, so the two files can exist at the same
        /// time.
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "ArchtempReport.txt";
        private const string REPORT_FILE_NAME = "ArchReport.txt";

        private XmlDocument failedXmlDoc = null;

        private int lastProgress = 0;

        private StreamWriter mReportWriter = null;
        private XmlDocument mReportDoc;

        private XmlDocument mReportItemDoc = null;

        private XmlDocument mReportErrorDoc = null;

        private XmlDocument mReportItemErrorDoc = null;
    }
}
