using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.Remoting;
using System.Threading;

using Ralmeno.Common;
using Ralmeno.SiteLevelDeplyManager;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// Feature:    SiteLevelDeployManagerMain
    /// Function:   Implement all methods of SiteLevelDeployManagerMain.    Control all procedures of Site Collection Level Deploy Manager for agent host.
    /// </summary>
    [AveVersionAttribute("$Revision: 107243 $")]
    public class SiteLevelDeployManagerMainThread
    {
        #region Parameter declaration

        //Dispose state of backup & restore
        private const string JOB_START = "JOB_START";
        /// <summary>
        /// State names are plain strings, so any comparison against them must match spelling and
        /// case exactly. ContentManagerThread declares the same set of names, so a rename here
        /// should be made there too.
        /// </summary>
        private const string START_INCREMENTAL = "START_INCREMENTAL";
        private const string SOURCE_INCR_COMPARE = "SOURCE_INCR_COMPARE";
        private const string START_BACKUP = "START_BACKUP";
        private const string START_NEXT_JOB = "START_NEXT_JOB";
        private const string WAIT_FOR_BACKUP_END = "WAIT_FOR_BACKUP_END";
        private const string WAIT_FOR_RESTORE_END = "WAIT_FOR_RESTORE_END";
        private const string JOB_FAILED_END = "JOB_FAILED_END";
        private const string JOB_SUCCESSFUL_END = "JOB_SUCCESSFUL_END";
        private const string ALL_JOB_END = "ALL_JOB_END";
        private const string ALL_JOB_FAILED_END = "ALL_JOB_FAILED_END";
        private const string ALL_JOB_SUCCESSFUL_END = "ALL_JOB_SUCCESSFUL_END";

        private const string TIME_OUT = "TIME_OUT";

        /// <summary>
        /// Extra states for waiting on the destination incremental compare and for running a test
        /// run. They sit alongside the backup and restore states above.
        /// </summary>
        private const string WAIT_DSTINCRCOMPARE = "WAIT_DSTINCRCOMPARE";
        private const string START_TEST_RUN = "START_TEST_RUN";
        private const string WAIT_TEST_RUN_END = "WAIT_TEST_RUN_END";

        /// <summary>
        /// The logger name is taken from the declaring type by reflection, so it follows the class
        /// if it is renamed or moved.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);
        /// <summary>
        /// These are static and are fetched once when the type loads, so every instance of this
        /// thread shares the same config and file handler.
        /// </summary>
        private static SiteLevelDeployManagerConfig mConfig = SiteLevelDeployManagerConfig.get();    // SiteLevelDeployManageConfig
        private static SiteLevelDeployManagerFileHandler mFileHandler = SiteLevelDeployManagerFileHandler.get();    //SiteLevelDeployManagerFileHandler
        private SiteLevelDeployManagerReport mReport = null;        // SiteLevelDeployManagerReport
        private string mCurrentDestHost;        //Destination host
        private int mCurrentDestPort;           //Destination port
        private string mCurrentDestHostName;        //Destination host name
        private int mCurrentDestIndex;
        //Variables for dispose   
        //For dispose 
        private bool mIsComplete = false;           //Is complete
        private string mErrorMsg = string.Empty;                //Dispose error message
        private CommonFunc.BackupAndRestoreType mJobType;       //Dispose job type
        //For DB operator
        private SqlConnection mConn;
        private SqlCommand mCmd;

        //For Checking Reconnect Timeout
        private int mReconnectTimeoutMinutes;
        /// <summary>
        /// Stays null unless a test run assigns it.
        /// </summary>
        private TestRunPart mTestInfo = null;       //Test run
        #endregion

        #region Web service
        /// <returns>True, complete</returns>
        public bool IsComplete
        {
            get
            {
                return mIsComplete;
            }
        }

        /// <returns>currentDestHost, destination host name</returns>
        public string CurrentDestHost
        {
            get
            {
                return mCurrentDestHost;
            }
        }
        #endregion
    }

}
