/*
 * Static process-wide state: a logger, a running total size and the config.
 */
using Ralmeno.Common;
using CommonUtility;

namespace AveDocumentumReader
{
    class DocumentumReaderMain
    {
        public static EvtaBex mLog = new EvtaBex();

        public static long mTotalSize;

        private static DocumentumConfig mConfig;
    }
}
