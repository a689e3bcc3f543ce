/*
 * Keeps a static logger and one shared NativeWorker, null until assigned.
 */
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    class NativeWorkerFactory
    {
        private static EvtaBex mLog = new EvtaBex();

        private static NativeWorker mInternalWorker = null;
    }
}
