/*
 * Holds sender tuning counts with defaults 4, 4 and 10, plus a static field for one shared
 * instance.
 */
using Ralmeno;
using Ralmeno.DataTransfer;
using Ralmeno.Common.Config;

namespace Ralmeno.DataTransfer
{
    public class CMDataSenderConfig
    {
        private static CMDataSenderConfig mConfig = null;

        public int mNetDelayBlocks = 4;
        public int mBufferBlocks = 4;

        public int mNeedConfirmDataBlockCount = 10;
    }
}
