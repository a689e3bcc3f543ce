/*
 * Holds the running statistics of an archive backup: success and failure counts for sites, webs,
 * lists and items, a byte total, progress markers, a report writer and several XML documents, plus
 * the names of a temporary and a final report file. A static field of the class's own type lets
 * one instance be reached without passing it around. progressLock gives a private object to
 * synchronize on.
 */
using Ralmeno.Common;
using System.Xml;
using System.IO;
using System.Runtime.CompilerServices;

namespace Ralmeno.ExtArchiver2010.Backup
{
    /// <summary>
    /// Archive Backup Statistics
    /// </summary>
    public class AveArchBackupReport
    {
        private const string TEMP_REPORT_FILE_NAME = "ArchtempReport.txt";

        private const string REPORT_FILE_NAME = "ArchReport.txt";

        private EvtaBex mLog;

        private ArchiveBackupConfig mConfig;

        private int mTotal;

        private int mCurrent;

        private static AveArchBackupReport mReport;

        private int mProcess;

        /// <summary>
        /// An auto-property with its own hidden field, separate from mTotal.
        /// </summary>
        public int Total
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        private object progressLock = new object();
        // ok site count
        private int okSite = 0;
        // bad site count
        private int badSite = 0;
        // ok web count
        private int okWeb = 0;
        // bad web count
        private int badWeb = 0;
        // ok list count
        private int okList = 0;
        // bad list count
        private int badList = 0;
        // ok item count
        private int okItem = 0;
        // bad item count
        private int badItem = 0;

        /// <summary>
        /// Declared long so byte totals above the int range still fit.
        /// </summary>
        private long dataSize = 0;

        private XmlDocument mReportTempDoc = new XmlDocument();

        private bool isFirstSummary = true;

        private bool isNoSummary = true;

        private XmlDocument failedXmlDoc = new XmlDocument();

        private int lastProgress = 0;

        private long sizePrev = 0;

        private StreamWriter mReportWriter;

        /// <summary>
        /// hold the xml
        /// </summary>
        private XmlDocument mReportDoc = new XmlDocument();

        private XmlDocument mReportItemDoc = new XmlDocument();

        private XmlDocument mReportErrorDoc = new XmlDocument();

        private XmlDocument mReportItemErrorDoc = new XmlDocument();
    }
}
