/*
 * Sender-side state for IFileSender. It keeps five DataBlockQueue fields, a processing thread and
 * a sender thread, and retry and timeout limits. It also holds zlib output and Blowfish objects
 * with a CMDataBlock header for framing outgoing blocks.
 */
using Ralmeno.Common;
using Ralmeno.Common.Config;
using System.IO;
using System.Threading;
using zlib;
using Ralmeno.Common.Blowfish;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public partial class CMDataSender:IFileSender
    {
        /// <summary>
        /// Twice the receiver's MAX_CONNECTION_RETRY of 30.
        /// </summary>
        public const int MAX_CONNECTION_RETRY = 60;

        //13 minutes
        public const int SEND_RECEIVE_TIME_OUT = 13 * 60 * 1000;

        protected static EvtaBex mLog;

        protected int mBlockCounter = 0;

        protected AveNetwork mAveNetwork = null;

        protected string mReconnectMessage = null;

        protected string mHost;
        protected int mPort;
        protected long mFileSize = 0;
        public string mErrorMessage;

        protected Thread mProcessThread = null;
        protected Thread mSenderThread = null;

        /// <summary>
        /// Separate queues for resend, sent, sending, input and free blocks; each starts null.
        /// </summary>
        protected DataBlockQueue mResendQueue = null;
        protected DataBlockQueue mSentQueue = null;
        protected DataBlockQueue mSendingQueue = null;
        protected DataBlockQueue mInputQueue = null;
        protected DataBlockQueue mFreeQueue = null;

        protected DataBlock mWritingBlock = null;
        protected DataBlock mWorkingBlock = null;

        private string mJobId;

        private int mSleepTime = 0;

        /// <summary>
        /// Starts as CMDataBlock.COMPRESS_ONLY (201), one of the four type codes 200 to 203 for the
        /// compression and encryption combinations.
        /// </summary>
        private byte mFinalSendBlockType = CMDataBlock.COMPRESS_ONLY;

        private MemoryStream mMemoryStream = null;
        ZOutputStream mZOutputStream = null;

        private CMDataBlock mCMDataBlock = null;
        private byte[] mTmpBuf = null; 

        private AveBlowfish mBlowfish = null;
        private int mLastSentSerialNo = 0;
        /// <summary>
        /// Static, so a value set by one sender is seen by every CMDataSender instance and
        /// subclass.
        /// </summary>
        protected static string mFatalErrorMessage = null;

        private DataBlock mMergeBlock = null;
    }
}
