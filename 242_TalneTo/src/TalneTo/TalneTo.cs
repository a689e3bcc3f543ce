/*
 * Declares the shared static state of the TalneTo class: report names and job status strings,
 * logging and registration handles, two XML writers with counters for protected and unprotected
 * reports, and an XML status document. It also holds the job directory, server name and port, an
 * error list, progress text, a report-sending thread and a job-finished flag.
 */
using System.Collections;
using System.Xml;
using System.Threading;
using Ralmeno.Common;
using RegisterForNET;

namespace TalneTo
{
    class TalneTo
    {
        #region const value
        const string PROTECTED_REPORT_NAME = "NorreZoSiteBinProtectedReport";
        const string UNTPROTECTED_REPORT_NAME = "NorreZoSiteBinUnprotectedReport";

        /// <summary>
        /// Text values for a job's final status: failed, completed with an exception, or completed.
        /// </summary>
        const string JOB_STATUS_FAILED = "Failed";
        const string JOB_STATUS_COMPLETE_WITH_ERROR = "Completed with exception";
        const string JOB_STATUS_COMPLETE = "Completed";
        #endregion

        #region member variable
        private static RegisterEvent mRegister;
        private static Ralmeno.Common.EvtaBex mLog;

        private static string mRootDir;
        private static string mFarmName;

        private static bool addWebEventError = false;

        private static Hashtable mErrorTable;

        /// <summary>
        /// One writer and one counter for each report kind, matching the protected and unprotected
        /// report names above.
        /// </summary>
        private static XmlTextWriter mXmlUnProWriter;
        private static XmlTextWriter mXmlProWriter;
        private static int mProCounter;
        private static int mUnProCounter;

        private static XmlDocument mXmlDoc;
        private static XmlElement mWebStatusList;

        private static bool mIsXmlWriterAvailable;

        private static string mJobDir;
        private static string mServerName;
        private static int mPort;

        private static ArrayList mErrorList;
        private static string mProgress;

        private static Thread mSendReportThread;

        private static bool mIsJobFinished;
        #endregion
    }
}
