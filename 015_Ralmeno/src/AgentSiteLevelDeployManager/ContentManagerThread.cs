/*
 * Holds the state of one destination in a backup-and-restore content job: the destination host and
 * port, a completion flag and an error message. The logger, the configuration and the file handler
 * are statics shared by every instance. Other code reads progress through the two read-only
 * properties, IsComplete and CurrentDestHost. Each state constant's value is spelled exactly like
 * its identifier, so a state that appears in a log matches the source name.
 */
using System.Data.SqlClient;
using System.Data.Sql;
using System.Reflection;
using System.Runtime.Remoting;

using Ralmeno.Common;
using Ralmeno.SiteLevelDeplyManager;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersionAttribute("$Revision: 107243 $")]
    public class ContentManagerThread
    {
        #region Parameter declaration

        //Dispose state of backup & restore
        private const string JOB_START = "JOB_START";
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

        private const string WAIT_DSTINCRCOMPARE = "WAIT_DSTINCRCOMPARE";
        private const string START_TEST_RUN = "START_TEST_RUN";
        private const string WAIT_TEST_RUN_END = "WAIT_TEST_RUN_END";

        /// <summary>
        /// GetCurrentMethod in a static field initializer returns the type initializer, so
        /// ReflectedType.FullName is this class's full name and the logger is keyed by it.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);
        /// <summary>
        /// This is the same instance that every caller of SiteLevelDeployManagerConfig.get()
        /// receives, created by whichever class asks first.
        /// </summary>
        private static SiteLevelDeployManagerConfig mConfig = SiteLevelDeployManagerConfig.get();    // SiteLevelDeployManageConfig
        private static SiteLevelDeployManagerFileHandler mFileHandler = SiteLevelDeployManagerFileHandler.get();    //SiteLevelDeployManagerFileHandler 
        private string mCurrentDestHost;        //Destination host
        private int mCurrentDestPort;           //Destination port
        //Variables for dispose   
        //For dispose 
        private bool mIsComplete = false;           //Is complete
        private string mErrorMsg = string.Empty;                //Dispose error message

        #endregion

        #region Web service

        /// <returns>True, complete</returns>
        public bool IsComplete
        {
            get
            {
                // The flag starts false, so a caller sees false until it is set.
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
