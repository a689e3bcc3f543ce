using System;

using System.Xml; 
using System.IO;

using Ralmeno.Common;
using Ralmeno.AgentSP2007.Com.Ralmeno.Webservice;
namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Finalize restore report
    /// </summary>
    [AveVersion("$Revision: 103707 $")]
    public class RestoreReport
    {
        /// <summary>
        /// Temp log file name
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "archtempReport.txt";
        /// <summary>
        /// Real log file name
        /// </summary>
        private const string REPORT_FILE_NAME = "archReport.txt";
        /// <summary>
        /// Static, so all reports in the process share one logger.
        /// </summary>
        private static EvtaBex mLog;
        private RestoreConfig mConfig;      //restore configuration information

        /// <summary>
        /// Singleton, initialized by Native Agent C++ code
        /// </summary>
        /// <remarks>register it in singleton</remarks>
        private static RestoreReport mReport = null;      //the instance of RestoreReport
        
        /// <summary>
        /// A private object per instance, so locking it serialises progress updates only within
        /// this RestoreReport.
        /// </summary>
        private object progressLock = new Object();   
        /// <summary>
        /// latest process
        /// </summary>
        private int mProcess;                     //latest process, used when we need to write the report to server

        /// <summary>
        /// The success writer and four documents keep successes and errors apart, at both summary
        /// and item level.
        /// </summary>
        private StreamWriter mReportWriter;  //to record the successful restore information
        private XmlDocument mReportDoc;     // success restoreinfo document 

        //used to record the restore item information
        private XmlDocument mReportItemDoc;

        //use to record the error information
        private XmlDocument mReportErrorDoc;   //Error restore info document 

        //use to record the error item information
        private XmlDocument mReportItemErrorDoc;   //Error restoreItem log document 
        private XmlDocument mReportTempDoc;

        //=================indicate the restore item log num
        private bool isFirstSummary = true;
        private bool isNoSummary = false;

        //the logging information records
        private int okSite = 0;       //how many OK sites
        /// <summary>
        /// The counters come in ok/bad pairs for site, web, list and item. Each is per instance and
        /// starts at 0.
        /// </summary>
        private int badSite = 0;     //how many bad sites
        private int okWeb = 0;       //how many OK web
        private int badWeb = 0;       //how many bad web
        private int okList = 0;       //how many OK lists
        private int badList = 0;      //how many bad lists
        private int okItem = 0;       //how many OK Items
        private int badItem = 0;      //how many bad Items
        /// <summary>
        /// This is a long because total bytes can pass the int limit of 2,147,483,647 (about 2 GB).
        /// The item counters are int and stop at that same limit.
        /// </summary>
        private long dataSize = 0;     //total restore data size

        //to record update request failed file, this is an improvement made at mid of Feb 2007, to soleve the problem with request failed 
        private XmlDocument failedXmlDoc;

        /// <summary>
        /// the latest action process we have reported
        /// </summary>
        private static int lastprocess = -1;

    }
}
