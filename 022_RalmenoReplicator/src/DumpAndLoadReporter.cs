/*
 * Holds the state for building a job report: server and agent addresses, the job directory and id,
 * temporary and final report file paths, and XML documents for the report, its errors and a
 * temporary copy. It also keeps a StringBuilder and ok and bad counters for each level. ReportMsg
 * is the only public member, a plain read/write property over mReportMsg.
 */
using System.Xml;
using System.Text;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 116024 $")]
    public class DumpAndLoadReporter
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        // Properties
        public string ReportMsg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mReportMsg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mReportMsg = value; }
        }

        #region Fields

        private const int WRITEREPORTSUM = 20;


        // Fields
        private string mReportMsg;
        private string mErrorMsg;
        private string mSummaryMsg;

        private string mServerName;
        private int mServerPort;
        private string mJobDir;
        private string mJobId;
        private string mAgentHostName;
        private string mTempReportFilePath;
        private string mReportFilePath;
        private XmlDocument mReportDoc;
        private XmlDocument mReportErrorDoc;
        private StringBuilder mReportString;
        private int mReportCount;
        private ReportType mReportType;

        /// <summary>
        /// Every counter and the data size start at zero, with one ok and one bad count each for
        /// application, site, web, list and item.
        /// </summary>
        private int mOkApplication = 0;
        private int mBadApplication = 0;
        private int mOkSite = 0;
        private int mBadSite = 0;
        private int mOkWeb = 0;
        private int mBadWeb = 0;
        private int mOkList = 0;
        private int mBadList = 0;
        private int mOkItem = 0;
        private int mBadItem = 0;
        private long mDataSize = 0;
        private XmlDocument mReportTempDoc;

        #endregion
    }
}
