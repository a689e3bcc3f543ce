/*
 * ReplicatorToolManager keeps a static instance, per-name maps of System.Threading timers to
 * ToolInfo, a connection string, bin and data folders, binary and config file names, account
 * domain, user and password with an auto-detect flag, and its own timer.
 */
using System.Collections.Generic;
using System.Security.Principal;
using System.Xml.Serialization;


using System.Data.SqlClient;

using System.Security.Cryptography.X509Certificates;
using System.Threading;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    class ReplicatorToolManager
    {
        private static EvtaBex mLog;

        private static ReplicatorToolManager mInstance;

        /// <summary>
        /// The outer key is a string; each inner map pairs a timer with its ToolInfo.
        /// </summary>
        private Dictionary<string, Dictionary<Timer, ToolInfo>> mTimers;

        private string mDocAveCacheConnectionString;

        private string mBinDir;

        private string mDataDir;

        private string mBinName;

        private string mConfigFileName;

        private bool mAutoDetect;

        private string mDomain;

        private string mUserName;

        private string mPassword;

        /// <summary>
        /// System.Threading.Timer runs its callbacks on thread-pool threads.
        /// </summary>
        private Timer mToolManagerTimer;
    }
}
