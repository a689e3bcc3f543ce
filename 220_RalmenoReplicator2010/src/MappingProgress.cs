using System;

namespace Ralmeno.Replicator2010
{
    public class MappingProgress
    {
        //Whether due to network suspension
        public bool isStopByNetWork;

        //Whether to re-send
        public bool isRetry;

        //Last retry time
        public DateTime mRetryTime;

        //Maximum number of retry
        public int mMaxRetryNumber;

        //The number of retry has been
        public int mRetryedCount;

        /// <summary>
        /// Whether resume backup
        /// </summary>
        public bool isResume;

        //Progress of the current mapping backup packet
        public string MappingId;

        /// <summary>
        /// End Primary mapping section of the Progress
        /// </summary>
        public int Progress;

        /// <summary>
        /// Last time the progress is acquired from the client, to deal with long no progress relatively
        /// </summary>
        public DateTime LastGetProgressFromSecondaryTime;
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue. An interval measured from one before its
        /// first update is therefore very large.
        /// </summary>
        public DateTime LastSendProgressToServerTime;
        public int mItemSend;
        public int mItemReceived;
        /// <summary>
        /// Transfer size is a long, while the item counters are ints, so sizes above 2,147,483,647
        /// still fit.
        /// </summary>
        public long mTotalTransSize;

        public int mdestItemSend;
        public int mdestItemReceive;
        public int mItemFailed;
        public int mItemConflicted;
        public int mItemRetryed;
        public long mlastFinishData;
        /// <summary>
        /// Created with the instance, so mProcessItem is never null on a fresh object.
        /// </summary>
        public MappingProcessItem mProcessItem=new MappingProcessItem();


    }
}
