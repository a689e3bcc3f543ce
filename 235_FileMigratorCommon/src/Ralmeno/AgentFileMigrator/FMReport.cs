/*
 * Base report class holding report file names, a shared config, error text, a StreamWriter, a job
 * status control, a list of FilePaths, start and end times, a site URL, an XML document and
 * progress counters. Subclasses such as ExcelFileMigratorReport can use the protected members.
 */
using System.IO;
using Ralmeno.Common;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 113215 $")]
    public class FMReport
    {
        /// <summary>
        /// Private, so subclasses see only REPORT_FILE_NAME.
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "tempReport.txt";
        protected const string REPORT_FILE_NAME = "Report.txt";
        protected static EvtaBex mLog;
        /// <summary>
        /// Public and static, so every report instance shares one FileMigratorConfig, and assigning
        /// it anywhere replaces it for all.
        /// </summary>
        public static FileMigratorCommon.FileMigratorConfig mConfig;

        private string mErrorMsg;
        public string ErrorMsg
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mErrorMsg; }
        }

        private string mDestReportMsg;

        private string mCurrentJobErrorMsg;
        public string CurrentJobErrorMsg
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mCurrentJobErrorMsg; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { mCurrentJobErrorMsg = value; }
        }

        protected bool isFinishedWithError;

        protected string mTempReportPath;

        protected StreamWriter sw;

        public FileMigratorCommon.IJobStatusControl mJobStatusSetting;


        private List<FileMigratorCommon.FilePaths> mPathsList;


        private string mRootFolder;

        private long startTime;

        private long endTime;

        private string siteUrl;

        private XmlDocument mReportTempDoc;

        private int mLastProgress;

        protected int mTotal;
        protected int mSingle;
    }
}
