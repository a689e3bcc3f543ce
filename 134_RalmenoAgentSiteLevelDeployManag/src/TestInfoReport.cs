using System.IO;
using System.Text;
using Ralmeno.Common;
using Ralmeno.Utility.SharePoint;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Web;
using System.Web.Security;
using System.Xml;
using System.Xml.Xsl;
using System.Data.SqlClient;
using Ralmeno.Log;
using Ralmeno.Common.Feature;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    public class TestInfoReport
    {
        /// <summary>
        /// The temp file and the final report file differ only by the temp prefix.
        /// </summary>
        const string TEMP_TEST_REPORT_FILE = "tempTestReport.txt";
        private const string TEST_REPORT_FILE = "testReport.txt";
        /// <summary>
        /// This is the 20 that the long comment below refers to. Change both together.
        /// </summary>
        private const int WRITEREPORTSUM = 20;
        /// <summary>
        /// Ok/bad counter pairs for features, web parts, field types and lookup fields.
        /// </summary>
        private int mOkFeature;
        private int mBadFeature;
        private int mOkWebpart;
        private int mBadWebpart;
        private int mOkFldType;
        private int mBadFldType;
        private int mOkLookUpField;
        private int mBadLookUpField;
        private string mServer = "";
        private int mServerPort = 0;
        private string mRootDir = "";
        private string mTempFolder = "";
        private string mJobDir = "";
        private string mJobId = "";
        private string mPlanId = "";
        /// <summary>
        /// Starts at 8080, while mServerPort above starts at 0. These are two separate fields.
        /// </summary>
        private int mSeverPort = 8080;
        private StreamWriter mReportWriter;
        private XmlDocument mReportDoc;
        private XmlDocument mReportWarnDoc;
        private XmlDocument mReportErrorDoc;
        private static EvtaBex mLog;
        private string mReportMsg;
        private string mWarnMsg;
        private string mErrorMsg;
        private string mRunningDetail;
        private string mSummaryMsg;

        private ReportType mReportType;
        private string mCurrentTempReportFile;
        private int mReportCount; //used to count runtime data num.
        //this value is used to
        //1.Summary ,this value will be compared with mReportCount 
        //  every time, and when mReportCount's value is less than 20.then
        //  summary  procedure will be called.
        //2.mainpage ,this value will be compared with the mReportCount 
        //  every time, when it comes to 20, the running details page will 
        //  show the top 20 records only.

        //this stringbuilder is used to cache microsofts's return calue.
        //we cant't use property error and warning ,because we want to 
        //add the value to the cache and that will occur the "set" action
        private StringBuilder reportString;
        /// <summary>
        /// the new design for total report.
        /// </summary>
        private XmlDocument mReportTempDoc;
    }
}
