/*
 * Static reader state: a shared EvtaBex, the ReaderConfig and a long total size.
 */
using Ralmeno.Common;

namespace DocAveLiveLinkReader
{
    class LivelinkReaderMain
    {
        #region Properties
        public static EvtaBex mLog;
        private static ReaderConfig mReaderConfig;
        public static long mTotalSize;
        #endregion
    }
}
