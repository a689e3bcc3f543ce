/*
 * Base report class holding one job's report state: the temporary and final report file names, a
 * writer, error messages, collected path records, and timing and progress counters. The
 * configuration and the log are static, so every report shares them. Error text is read through
 * ErrorMsg, and CurrentJobErrorMsg can also be written.
 */
using System.IO;
using System.Timers;
using System.Collections.Generic;
using Ralmeno.Common;
using Ralmeno.AgentFileMigrator;
using DocAveFileMigratorCommon;
using System.Xml;
using Microsoft.Win32;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 113214 $")]
    public class FMReport
    {
        #region Const Strings

        private const string TEMP_REPORT_FILE_NAME = "tempReport.txt";
        protected const string REPORT_FILE_NAME = "Report.txt";

        #endregion

        #region Fields

        protected static EvtaBex mLog;
        /// <summary>
        /// Public and static, so assigning it from any report changes it for all reports.
        /// </summary>
        public static FileMigratorConfig mConfig;

        protected string mTempReportPath;

        private string mErrorMsg = null;
        private string mDestReportMsg = "";
        private string mCurrentJobErrorMsg = null;
        protected bool isFinishedWithError = false;

        protected StreamWriter sw = null;

        public IJobStatusControl mJobStatusSetting = null;

        /// <summary>
        /// Starts empty and belongs to each instance; the progress counters below start at 0.
        /// </summary>
        private List<FilePaths> mPathsList = new List<FilePaths>();
        private string mRootFolder;
        private long startTime = 0;
        private long endTime = 0;
        private string siteUrl;

        private XmlDocument mReportTempDoc = null;
        private int mLastProgress = 0;
        protected int mTotal = 0;
        protected int mSingle = 0;

        #endregion

        #region Accessor
  
        public string ErrorMsg
        {
            get { return mErrorMsg; }
        }
        public string CurrentJobErrorMsg
        {
            get { return mCurrentJobErrorMsg; }
            set { mCurrentJobErrorMsg = value; }
        }

        #endregion
    }
}
