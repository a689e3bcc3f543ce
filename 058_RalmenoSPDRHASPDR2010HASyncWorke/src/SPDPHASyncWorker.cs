/*
 * Declares the pieces of the sync worker: an entry class holding a static log, an interface with
 * Initialize, Synchronize and Finish, and a worker class. The worker's fields carry job timing,
 * request XML, pause/resume directories, load/dump/sync switches, a keep-alive interval and
 * standby receiver details.
 */
using System;
using System.Collections.Generic;

using Ralmeno.SPDRHA.SPDR2010HAMessage;
using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.SPDRHA.SPDR2010HASyncWorker;

using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    [AveVersion("$Revision: 116067 $")]
    internal class SPDPHASyncWorkerMain
    {
        private static EvtaBex mLog;
    }
}

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    /// <summary>
    /// Internal, so only this assembly can implement or call it; the three methods take no
    /// arguments and return nothing, so any result must pass through the implementing object's
    /// state.
    /// </summary>
    [AveVersion("$Revision: 127762 $")]
    internal interface ISPDPHASyncWorker
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Initialize();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Synchronize();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Finish();
    }
}

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    /// <summary>
    /// The job, timing, log, pause/resume and name map fields are protected so derived workers can
    /// use them; the request XML, mode switches, keep-alive and receiver fields stay private to
    /// this class.
    /// </summary>
    internal class SPDPHASyncWorker
    {
        protected string mJobId;

        protected DateTime mStartTime;

        protected DateTime mEndTime;

        private string mRequestXml;

        protected EvtaBex mLog;

        protected string mPauseResumeFlagDirectory;

        protected string mPauseResumeInfoDirectory;

        protected bool mStopJobProgressReportThread;

        protected SortedList<string, string> mNameCast;

        private bool mLoad;

        private bool mDump;

        private bool mSync;

        private BackupType mSyncBackupType;

        private int _KeepAliveInterval;

        private string mLoginMessage;

        private string mDashBoardInfo;

        private int mStandbyReceiverPort;

        private int mStandbyReceiverProcessId;

        private string mFileReceiverKeepAliveSessionId;

        private string mFileReceiverKeepAliveIdentifier;

        private bool mShouldKeepFileReceiverAliveStop;

        private bool mIsResume;
    }
}
