/*
 * Declares the state of an item restore: the restore config and report, a file receiver, a sync
 * event and a restore lock, plus a my-profile flag, a my-site object and a parent origin name,
 * which start as false or null.
 */
using System;

using Ralmeno.AgentSP2007;
using Ralmeno.FileTransfer;
using Ralmeno.NA2007.Transfer;

using Ralmeno.Common;
using Ralmeno.AgentSP2007.Event;

using System.Diagnostics;

namespace Ralmeno.NA2007.Restore
{
    [AveVersion("$Revision: 103708 $")]
    internal class AveItemRestore
    {
        #region fields define
        private static EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);
        private AveRestoreConfig mConfig;
        private AveRestoreReport mReport;
        private IFileReceiver mFileReceiver;
        private AveSyncEvent mSyncEvent;
        private RestoreLock mRestoreLock;

        private Boolean mIsMyProfile = false;
        private AveSPMySite mMySite = null;

        private String mParentOriginName = null;

        #endregion fields define
    }
}
