/*
 * Holds the fields for a database restore job. The restore class keeps a static log, a static
 * config and a static flag. The config class carries job directories, a session id, and proxy and
 * target endpoints. The worker keeps its own log, config, error strings and an XML document.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Principal;
using System.Xml;
using Ralmeno.Common;
using Ralmeno.VCSPFarm;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123877 $")]
    public class AveSPFarm2007DbRestore
    {
        #region // debug & log, non-thread-safe

        #region // static log and config

        /// <summary>
        /// Both are static, so every instance shares one log and one config.
        /// </summary>
        private static EvtaBex mLog = null;
        private static DbRestoreConfig mConfig = null;

        static bool KillKeepAliveThred;

        #endregion
        #endregion
    }

    #region // common functions and data structures

    [AveVersion("$Revision: 107358 $")]
    internal class DbRestoreConfig
    {
        #region debug log

        EvtaBex mLog = null;
        #endregion

        public string JobId;
        public string WorkingDir;
        public string JobDir;
        public string TempDir;
        public string DBDir;

        /// <summary>
        /// Until assigned, the session id stays Guid.Empty, the ports stay 0 and the strings stay
        /// null.
        /// </summary>
        public Guid SessionId = Guid.Empty;

        public string ProxyHost;
        public int ProxyPort = 0;

        public string TargetHost;
        public int TargetPort = 0;
        public bool AddControlUserToDbo = false;
    }
    #endregion

    #region // work threads

    internal class DbRestoreWorker
    {
        #region debug log
        EvtaBex mLog = null;
        #endregion		

        #region configuration

        DbRestoreConfig mConfig = null;

        /// <summary>
        /// Static, so one value applies to every worker.
        /// </summary>
        static int monitorQuitInterval = 20; //seconds

        #endregion configuration

        #region working variables

        string mError = null;
        string mLogError = null;

        XmlDocument mHAInfo = null;
        #endregion working variables

    }
    #endregion
}
