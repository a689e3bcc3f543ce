/*
 * Holds the progress and outcome counters of an archive run, with the XML documents and the writer
 * used for its reports. rtArchtempReport.txt and rtArchReport.txt are the temporary and final
 * report file names. Only Total is exposed, as a read-write property over mTotal.
 */
using Ralmeno.Common;
using System.Xml;
using System.IO;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class BackupReport
    {
        private const string TEMP_REPORT_FILE_NAME = "rtArchtempReport.txt";
        private const string REPORT_FILE_NAME = "rtArchReport.txt";
        private BackupConfig mConfig;
        private EvtaBex mLog;
        /// <summary>
        /// Private, so no outside code can take the same lock.
        /// </summary>
        private object progressLock = new object();
        private int mTotal = 0;
        private int mCurrent = 0;
        private int mCurrentSiteCollectionsCount = 0;
        private int mCurrentSiteCount = 0;
        private int mCurrentContentDBItemsCount = 0;
        private int mCurrentItemCount = 0;
        private int lastProgress = 0;
        private int mProcess = 20;
        private StreamWriter mReportWriter;
        private XmlDocument mReportDoc;
        private XmlDocument mReportItemDoc;
        private XmlDocument mReportErrorDoc;
        private XmlDocument mReportItemErrorDoc;
        private XmlDocument mReportTempDoc;
        private XmlDocument failedXmlDoc;
        private int okSite = 0;
        private int okContentDB = 0;
        private int badSite = 0;
        private int badContentDB = 0;
        private int okItem = 0;
        private int badItem = 0;
        private long dataSize = 0;
        private bool isFirstSummary = true;
        private bool isNoSummary = false;
        public int Total { [MethodImpl(MethodImplOptions.NoInlining)] get { return mTotal; } [MethodImpl(MethodImplOptions.NoInlining)] set { mTotal = value; } }
    }
}
