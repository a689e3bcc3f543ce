/*
 * Holds the receive state of one message: two data blocks, a block receiver, a first-data flag and
 * CRC32 checking state, with the outcome of the check exposed through MatchCRC.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.AgentSP2007
{
    class DataReadMessage
    {
        private AveDataBlock mTempBlock;
        private AveDataBlock mWritingBlock;
        private DataBlockReceiver mBlockReceiver;

        private bool mFirstData;

        private bool mUseCRC;
        private bool mMatchCRC;
        private string mCurrentCRCValue;
        private AveCRC32 mCrc;

        public bool MatchCRC
        {
            get { return mMatchCRC; }
        }
    }
}
