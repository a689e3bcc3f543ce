/*
 * Holds the counters for a test report: totals of web applications, sites, webs, lists, list
 * items, attachments and file size, each paired with an incremental counterpart and an isIncr
 * flag. It also keeps the last backup time, SQL connection and command, source content and last
 * backup index file paths, plan level and working directory.
 */
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using Ralmeno.Common;
using Ralmeno.Log;
using Ralmeno.Utility.SharePoint;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 109926 $")]
    public class TestReport
    {

        private const string REPORT_FILE_NAME = "TestReport.txt";

        private long mLastBackupTime;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private static EvtaBex mLog;
        private long allfilesize=0;
          private long incrAllFileSize = 0;
        private int cWebApplication=0;
        private int cSite=0;
        private int cWeb=0;
        private int cList=0;
        private int cListItem=0;
        private int cAttatchment=0;
        private int incrWebApplication=0;
        private int incrSite=0;
        private int incrWeb=0;
        private int incrList=0;
        private int incrListItem=0;
        private int incrAttatchment=0;
        private bool isIncr=false;
        private string mSourceContentFile;
        private string mLastBackupIndexFile;
        private int mPlanLevel;
        private string mWorkdir;
        private bool isFullbackupDone=false;


        private bool mIsContentTypeColumn=false;

        /// <summary>
        /// itemList and mBuffer are static and created only once, so their contents are shared
        /// across all TestReport instances and persist from one instance to the next.
        /// </summary>
        private static ArrayList itemList = new ArrayList();

        private static StringBuilder mBuffer = new StringBuilder();
    }
}
