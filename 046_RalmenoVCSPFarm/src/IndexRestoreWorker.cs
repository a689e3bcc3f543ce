/*
 * Keeps a logger, restore settings, and a long index size that starts at zero.
 */
using Ralmeno.Vedai.Util;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    internal class IndexRestoreWorker
    {
        private EvtaBex mLog;
        private IndexRestoreConfig mConfig;
        private long mTotalIndexSize = 0L;
    }
}
