/*
 * Keeps the running state of a restore report: paired ok/bad counters for sites, webs, lists and
 * items, a data size, several XML documents, temporary and final report file names, and a stream
 * writer that Dispose closes. SelectAllContentGenerator, declared alongside, holds a SQL
 * connection and command with the public fields NoChechColl, de and AllSelected.
 */
using System;
using Ralmeno.Common;
using System.Xml;
using System.IO;
using Ralmeno.AgentSP2007;
using Ralmeno.FileTransfer;
using Ralmeno.NA2007.Transfer;
using Ralmeno.AgentSP2007.Event;
using System.Collections;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebPartPages.Communication;
using Microsoft.SharePoint;
using System.Diagnostics;
using System.Data.SqlClient;
namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public partial class AveRestoreReport : System.IDisposable
    {
        #region field define

        /// <summary>
        /// Static, so it is built once, when the type is first used, from the name of the first
        /// event log the machine returns, and every instance shares it.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);
        private AveRestoreConfig mConfig;
        private static AveRestoreReport mReport;
        private static AveRestoreReport mBackupReport;

        private Object progressLock;

        /// <summary>
        /// These are instance fields, not constants, so each report carries its own copy of the
        /// file names.
        /// </summary>
        private String TEMP_REPORT_FILE_NAME = "TempRestoreReport.xml";
        private String REPORT_FILE_NAME = "RestoreReport.xml";

        private String TEMP_BACKUP_REPORT_FILE_NAME = "TempBackupReport.xml";

        private StreamWriter mReportWriter;
        private XmlDocument mReportDoc = new XmlDocument();
        private XmlDocument mReportDocOOP = new XmlDocument();
        private XmlDocument mReportItemDoc = new XmlDocument();
        private XmlDocument mReportErrorDoc = new XmlDocument();
        private XmlDocument mReportErrorDocOOP = new XmlDocument();
        private XmlDocument mReportItemErrorDoc = new XmlDocument();

        private XmlDocument mReportTempDoc = new XmlDocument();
        private bool isFirstSummary = true;
        private bool isNoSummary = true;

        /// <summary>
        /// Every counter starts at zero and is an int, as is dataSize below.
        /// </summary>
        private int okSite = 0;
        private int badSite = 0;

        private int okWeb = 0;
        private int badWeb = 0;

        private int okList = 0;
        private int badList = 0;

        private int okItem = 0;
        private int badItem = 0;

        private int dataSize = 0;
        #endregion field define

        private XmlDocument failedXmlDoc = new XmlDocument();

        /// <summary>
        /// Closes the report file.
        /// </summary>
        public void Dispose()
        {
            // Close runs only when a writer has been assigned; otherwise Dispose does nothing.
            if (mReportWriter != null)
                mReportWriter.Close();
        }
    }
}

namespace Ralmeno.NA2007
{
    internal class SelectAllContentGenerator
    {
        SqlConnection conn;
        SqlCommand sqlcmd;

        public System.Collections.Hashtable NoChechColl;
        public DictionaryEntry de;
        public bool AllSelected;


    }

}
