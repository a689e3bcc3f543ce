/*
 * Declares the state of a sync job worker and a companion class holding only a shared log; neither
 * has methods here. The worker keeps the request XML and its path, job and backup settings,
 * standby receiver details, dump and load flags, timing, keep-alive identifiers and pause/resume
 * directories.
 */
using System;
using System.Collections.Generic;

using System.Net.Sockets;

using Ralmeno.Common;
using Ralmeno.SPDR2007HA;
using Ralmeno.SPDR2007HAMessage;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    /// <summary>  
    /// Handler for av_cmd_hasn message request received.  
    /// </summary>  
    [AveVersion("$Revision: 123362 $")]
    internal class SPDR2007HASyncWorker
    {
        public string mRequestXml;
        /// <summary>
        /// Static, so one log is shared by every worker instance.
        /// </summary>
        public static EvtaBex mLog;
        public string mJobId;
        public BackupType mSyncBackupType;
        private SyncJobType mSyncJobType;
        private int mStandbyReceiverPort;
        private int mStandbyReceiverProcessId;
        /// <summary>
        /// A SortedList keeps its entries ordered by key, and Add rejects a duplicate key.
        /// </summary>
        private SortedList<string, string> mNameCast;
        private bool mDump;
        private bool mLoad;
        public DateTime mStartTime;
        public DateTime mEndTime;
        /// <summary>
        /// Readonly, so it can be assigned only here or in a constructor.
        /// </summary>
        private readonly int KeepAliveInterval;
        private bool mKillJobProgressReportThread;

        public string mRequestXmlPath;
        private ServerStampUpdater mServerStampUpdater;
        public String mPauseResumeFlagDirectory;
        public String mPauseResumeInfoDirectory;
        private string mFileReceiverKeepAliveSessionId;
        private string mFileReceiverKeepAliveIdentifier;
        private bool mShouldKeepFileReceiverAliveStop;
        private long lastJobDealedRowId;
        private string mLoginMessage;
        private String mDashBoardInfo;
    }

    [AveVersion("$Revision: 103700 $")]
    internal class SPDR2007HASyncWorkerMain
    {
        /// <summary>
        /// Static, so it is shared across the whole class.
        /// </summary>
        private static EvtaBex mLog;
    }
}
