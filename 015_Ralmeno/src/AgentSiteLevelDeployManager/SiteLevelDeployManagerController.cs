using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Data.SqlClient;

using Ralmeno.Common;
using Ralmeno.SiteLevelDeplyManager;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// Feature:    SiteLevelDeployManagerController
    /// Function:   Base class of main control of Site Collection Level Deploy Manager: Manage SiteLevelDeployManagerMainThread threads.
    ///             Implement all methods of SiteLevelDeployManagerController.    Core of AgentSiteLevelDeployManager.
    /// </summary>
    [AveVersionAttribute("$Revision: 103703 $")]
    internal class SiteLevelDeployManagerController
    {
        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);
        private static SiteLevelDeployManagerConfig mConfig = SiteLevelDeployManagerConfig.get();    //SiteLevelDeployManageConfig
        private static SiteLevelDeployManagerFileHandler mFileHandler = SiteLevelDeployManagerFileHandler.get();    //SiteLevelDeployManagerFileHandler
        #region Parameter declaration
        /// <summary>
        /// These are file names only, with no directory part.
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "tempReport.txt";
        private const string REPORT_FILE_NAME = "Report.txt";

        /// <summary>
        /// An untyped ArrayList, so each entry must be cast to its real type when read.
        /// </summary>
        private ArrayList destAgentList;   //DestAgentHost and destAgentPort set. The thread table of SiteLevelDeployManagerMainThread threads.
        //SiteLevelDeployManagerReport
        private SiteLevelDeployManagerReport mReport = null;
        private string mErrorMsg = string.Empty;
        private string mDestReportMsg = string.Empty;
        //Convert ErrorMsg for single dest job
        private string mCurrentJobErrorMsg = string.Empty;

        //Save job type
        private CommonFunc.BackupAndRestoreType mJobType;

        private int mTimeSpan;                          //Time span

        /// <summary>
        /// mLastProgress keeps an earlier reading next to mProgress.
        /// </summary>
        private int mProgress;
        private int mLastProgress;
        //Only for progress bar
        private int mTotal; 
        private int mSingle;
        private bool mLoadTotal;
        private int mBackupSum = 0;
        //For backgrund job
        private string mRunningDetail = String.Empty;
        #endregion
        #region For progress bar
        /// <summary>
        /// Starts as an empty string, not null, but the setter accepts null.
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return mErrorMsg;
            }
            set
            {
                mErrorMsg = value;
            }
        }
        /// <summary>
        /// Kept apart from ErrorMsg so that one destination's error can be reported on its own.
        /// </summary>
        public string CurrentJobErrorMsg
        {
            get
            {
                return mCurrentJobErrorMsg;
            }
            set
            {
                mCurrentJobErrorMsg = value;
            }
        }
        /// <summary>
        /// Read-only from outside and starts at 0.
        /// </summary>
        public int BackupSum
        {
            get
            {
                return mBackupSum;
            }
        }
        /// <summary>
        /// Starts as an empty string and has no setter here.
        /// </summary>
        public string RunningDetail
        {
            get
            {
                return mRunningDetail;
            }
        }
        #endregion

        /// <summary>
        /// The controller get() hands out.
        /// </summary>
        private static SiteLevelDeployManagerController mController;

        /// <summary>
        /// The one controller of the process, made on first use.
        /// </summary>
        public static SiteLevelDeployManagerController get()
        {
            if (mController == null)
                mController = new SiteLevelDeployManagerController();
            return mController;
        }
    }

}
