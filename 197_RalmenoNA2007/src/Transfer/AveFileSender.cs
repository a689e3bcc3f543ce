/*
 * Declares the state of an in-process file receiver and file sender that work with block queues.
 * The receiver holds an input queue, a free queue, a working block, and a length and offset that
 * start at zero. The sender holds a free queue, an output queue, a test-run flag and a file size.
 * Each one holds a sync event.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Ralmeno.Interface;

namespace Ralmeno.NA2007.Transfer
{
    [AveVersion("$Revision: 103708 $")]
    internal partial class AveInternalFileReceiver : IFileReceiver
    {
        #region defile variables

        private static EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);

        private AveBlockQueue mInputQueue = null;
        private AveBlockQueue mFreeQueue = null;

        private AveSyncEvent mSyncEvent = null;

        private AveDataBlock mWorkingBlock = null;

        private int mLength = 0;
        private int mOffset = 0;

        #endregion
    }

    [AveVersion("$Revision: 105434 $")]
    internal partial class AveInternalFileSender : IFileSender
    {
        #region define variables

        private AveBlockQueue mFreeQueue = null;
        private AveBlockQueue mOutputQueue = null;

        private AveSyncEvent mSyncEvent = null;

        private bool mIsTestRun = false;

        private long mFileSize = 0;

        #endregion;

    }
}
