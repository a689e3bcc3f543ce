/*
 * Holds an offline worker's state: a logger, the shared job config, count and total counters, a
 * liveness flag, a lock object and a last value.
 */
using System.Windows;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    class AveOffLineWorker
    {
        /// <summary>
        /// No initializer, so it stays null until assigned, and logging through it before then
        /// throws NullReferenceException.
        /// </summary>
        private EvtaBex mLog = null;
        private DocAveEDiscoveryConfig mConfig;
        private int mCount;
        private int mTotal;
        private bool mIsAlive;
        private object monitor = new object();
        private int last = 0;
    }
}
