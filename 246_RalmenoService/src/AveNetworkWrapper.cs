/*
 * Holds the per-job state shared by the pairing loop and the forwarder. It has two socket slots,
 * each flagged false only while a new socket waits to be paired, plus the forwarder thread, the
 * last match time and an mStatus step code.
 */
using System;
using System.Threading;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;

namespace Ralmeno.Service
{
    public class AveNetworkWrapper
    {
        public AveNetwork mAveNetwork;
        public bool mMatched = true;

        public AveNetworkWrapper()
        {

        }
    }

    public class AveNetworkWrapperPair
    {
        public string mJobId;
        public AveNetworkWrapper mSender = new AveNetworkWrapper();
        public AveNetworkWrapper mReceiver = new AveNetworkWrapper();
        public Thread mForwardThread;
        public DateTime mLastCheckMatchedTime = DateTime.Now;
        public int mStatus = -1;

        public AveNetworkWrapperPair(string jobId)
        {
            this.mJobId = jobId;
        }
    }
}
