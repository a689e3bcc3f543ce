/*
 * Exposes a restore job's settings as read-only properties over private fields. The settings cover
 * the job id and directories, the content XML path, host and port pairs for the agent, server and
 * media endpoints, a numeric restore option, and switches for event receivers, delete promotion,
 * elevated privileges and performance timing. The properties have no setters, so callers can read
 * these values but never change them through the properties. A field left unassigned reads as its
 * default: null for strings, 0 for ints and false for bools.
 */
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Configuration for restore
    /// Read job directory and restore options from config file
    /// </summary>
    [AveVersion("$Revision: 112904 $")]
    public class RestoreConfig
    {
        /// <summary>
        /// The logger is static, so all instances share it.
        /// </summary>
        private static EvtaBex mLog;

        /// <summary>
        /// This static field has the class's own type, so one configuration object can be held for
        /// the whole process.
        /// </summary>
        private static RestoreConfig mConfig;

        private string mJobId;
        private string mJobDir;
        private string mContentXmlPath;
        private string mAgentHost;
        /// <summary>
        /// Ports are kept as int and are not range-checked here.
        /// </summary>
        private int mAgentPort;
        private string mRootDir;
        private string mServerHost;
        private int mServerPort;
        /// <summary>
        /// The restore option is a raw int, and this class gives its values no meaning.
        /// </summary>
        private int mRestoreOption;
        private string mMediaHost;
        private int mMediaPort;
        private bool mDisableEventReceiver;
        private bool mPromoteDelete;
        private bool mRunWithElevatedPrivileges;
        private bool mPerfTimerEnabled;

        /// <summary>
        /// This is the only public field, so any caller can overwrite it, unlike the values behind
        /// the properties.
        /// </summary>
        public string jobInfo;
        public bool DisableEventReceiver
        {
            get
            {
                return mDisableEventReceiver;

            }
        }

        public bool PromoteDelete
        {
            get
            {
                return mPromoteDelete;
            }
        }

        public string ServerHost
        {
            get 
            {
                return mServerHost; 
            }
        }

        public int ServerPort
        {
            get
            { 
                return mServerPort; 
            }
        }

        public string AgentHost
        {
            get
            {
                return mAgentHost;
            }
        }

        public int AgentPort
        {
            get
            {
                return mAgentPort;
            }
        }

        public string JobDir
        {
            get
            {
                return mJobDir;
            }
        }

        public string JobId
        {
            get
            {
                return mJobId;
            }
        }

        public string ContentXmlPath
        {
            get
            {
                return mContentXmlPath;
            }
        }

        public string RootDir
        {
            get
            {
                return mRootDir;
            }
        }

        public string MediaHost
        {
            get
            {
                return mMediaHost;
            }
        }

        public int MediaPort
        {
            get
            {
                return mMediaPort;
            }
        }

        public int RestoreOption
        {
            get
            {
                return mRestoreOption;
            }
        }
        /// <summary>
        /// The getter uses the this qualifier, but it returns the field just as the other getters
        /// do.
        /// </summary>
        public bool RunWithElevatedPrivileges
        {
            get
            {
                return this.mRunWithElevatedPrivileges;
            }
        }

        public bool PerfTimerEnabled
        {
            get
            {
                return this.mPerfTimerEnabled;
            }
        }
    }
}
