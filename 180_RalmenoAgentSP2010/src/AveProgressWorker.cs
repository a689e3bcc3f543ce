/*
 * Tracks a job's progress as a current count against a total, with the last progress value, a
 * monitor object and a log shared by all instances.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentSP2010
{
    public class AveProgressWorker
    {
        #region Fields
        private DocAveEDiscoveryConfig mConfig;

        private int mTotal;

        private int current;

        private int lastProgress;

        private object monitor;

        private static EvtaBex mLog;
        #endregion

    }
}
