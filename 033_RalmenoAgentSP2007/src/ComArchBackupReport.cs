/*
 * Holds progress and outcome counters for a backup: site, web, list and item counts with their
 * failure counts, and a data size. It also tracks current and total progress with a lock object,
 * and writers for the archive and auditor report files named by the constants below.
 */
using System.IO;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Ralmeno.AgentFramework.Common;
using System.Reflection;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 121293 $")]
    public class ComArchBackupReport
    {
        const string ARCHIVE_REPORT_FILE_NAME = "Report.txt";
        const string AUDITOR_OLD_REPORT_FILE_NAME = "AuditorOldReport.txt";
        const string AUDITOR_FD_REPORT_FILE_NAME = "AuditorFetchDateReport.xml";
        const string AUDITOR_AR_REPORT_FILE_NAME = "AuditorApplyRuleReport.xml";
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        private ComArchBackupConfig mConfig;

        /// <summary>
        /// Starts at -1, below any progress value counted from zero, so a first reading of 0 or
        /// more differs from it.
        /// </summary>
        private int lastProgress = -1;
        private int mCurrentProgress;
        public int mTotal;
        private int mCurrent;
        private object progressLock = new object();
        private int siteNo;
        private int webNo;
        private int listNo;
        private int itemNo;
        private int badSite;
        private int badWeb;
        private int badList;
        private int badItem;
        private long dataSize = 0;
        private StreamWriter mReportWriter = null;
        private StreamWriter mAuditorWriter = null;

        /// <summary>
        /// Total and Current read the fields directly without taking progressLock, and mTotal is
        /// also a public field that can be written.
        /// </summary>
        public int Total
        {
            get
            {
                return this.mTotal;
            }
        }

        public int Current
        {
            get
            {
                return this.mCurrent;
            }
        }
    }
}
