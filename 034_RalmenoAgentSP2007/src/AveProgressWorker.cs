/*
 * Holds progress-tracking state: the job config, a total, a current count, the last progress
 * reported and an object used as a lock.
 */
using Ralmeno.Common;


namespace Ralmeno.AgentSP2007
{
    public class AveProgressWorker
    {
        private DocAveEDiscoveryConfig mConfig;
        private int mTotal;
        private int current;
        private int lastProgress;
        object monitor = new object();
        /// <summary>
        /// Static, so every instance writes through the same default logger.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.DefaultLogger;
    }
}
