/*
 * Declares state for a secondary replicator: FEWReplicatorSecondaryMain keeps one static logger,
 * global configuration, message relay, lock object and FEWSecondaryConfig shared process-wide.
 * SecondaryPauseMonitor and SecondaryThreads instead hold per-instance references to a logger and
 * a FEWSecondaryConfig.
 */
using System;

using Ralmeno.Common;
using Ralmeno.Common.Log;
using Ralmeno.Common.Message;
using Ralmeno.Common.Message.HAMessage;

namespace Ralmeno.DeploymentManager
{
    public class FEWReplicatorSecondaryMain
    {
        private static EvtaBex mLog = new EvtaBex();
        private static GlobalConfig mGlobalConfig = new GlobalConfig();
        private static MessageRelayStation mMessageRelay = new MessageRelayStation();
        private static object mLockObj = new object();
        /// <summary>
        /// Starts at DateTime.MaxValue, the latest representable time, so it is never earlier than
        /// the current time.
        /// </summary>
        private static DateTime mTimeOut = DateTime.MaxValue;
        private static FEWSecondaryConfig mSecondaryConfig = new FEWSecondaryConfig();

        private static bool mQuit = false;
    }

#region SecondaryPause Monitor

    public class SecondaryPauseMonitor
    {
        private EvtaBex mLog;
        private int mPid;
        private FEWSecondaryConfig mSecondaryConfig;
    }

#endregion

#region SecondaryThreads.

    public class SecondaryThreads
    {
        private EvtaBex mLog;
        private GlobalConfig mGlobalConfig;
        private Ralmeno.Service.DeployManager.Message mMessage;
        private FEWSecondaryConfig mFEWConfig;
        /// <summary>
        /// Held per instance, so each SecondaryThreads object keeps its own text.
        /// </summary>
        private string mFillSystemCompareText;
    }

#endregion
}
