using System.Xml;
using System.IO;
using Ralmeno.Common;
using RalmenoDbUtil;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
    internal class BackupReport
    {
        #region Fileds

        const string TEMP_REPORT_FILE_NAME = "rtArchtempReport.txt";
        const string REPORT_FILE_NAME = "rtArchReport.txt";
        BackupConfig mConfig;
        EvtaBex mLog;

        /// <summary>
        /// Private, so no code outside this class can lock on it.
        /// </summary>
        object progressLock = new object();
        
        int mTotal = 0;

        int mCurrent = 0;

        int lastProgress = 0;
        int mProcess = 0;

        StreamWriter mReportWriter;

        // report doc
        XmlDocument mReportDoc;

        // item report doc
        XmlDocument mReportItemDoc;

        XmlDocument mReportErrorDoc;
        XmlDocument mReportItemErrorDoc;
        XmlDocument mReportTempDoc;

        /// <summary>
        /// Created up front, unlike the other report documents, which stay null until assigned.
        /// </summary>
        XmlDocument failedXmlDoc = new XmlDocument();

        //ok website counter
        int okSite = 0;
        //bad website counter
        int badSite = 0;
        //ok item counter
        int okItem = 0;
        //bad item counter
        int badItem = 0;

        //The size of data
        long dataSize = 0;

        bool isFirstSummary = true;
        bool isNoSummary = false;
        #endregion

        #region Public Property

        /// <summary>
        /// Gets or sets total items.
        /// </summary>
        public int Total
        {
            get { return mTotal; }
            // No check is made, so Total may be 0; any percentage computed from it must guard
            // against dividing by zero.
            set { mTotal = value; }
        }
        #endregion
    }
}
