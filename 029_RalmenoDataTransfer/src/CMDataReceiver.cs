/*
 * Receiver-side state for IFileReceiver: the host and port, network and decoding objects, and the
 * blocks being read. It also keeps the job id and the last serial number and read time.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 123452 $")]
    public partial class CMDataReceiver:IFileReceiver
    {
        public const int MAX_CONNECTION_RETRY = 30;
        
        /// <summary>
        /// 30 * 6 * 1000 = 180000 ms, so three minutes.
        /// </summary>
        public const int SEND_RECEIVE_TIME_OUT = 30*6*1000;

        private static EvtaBex mLog;

        private DataBlock mReadingBlock;
        private DataBlock mTempBlock;

        private DataBlock mHeadBlock;
        private string mErrorMsg;

        private string mJobId;

        private string mHost;
        private int mPort;

        private CMDataStream mCMDataStream = null;
        private AveNetwork mAveNetwork = null;

        public int mSerialNo;

        public DateTime mLastSucceedReadBlockTime;
    }
}
