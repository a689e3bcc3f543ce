using System;

namespace Ralmeno.Replicator2010
{
    public class SecondaryMappingProgress
    {
        //Progress of the current mapping backup packet
        public string MappingId;
        /// <summary>
        /// Secondary-side counterpart of MappingProgress: the mapping id plus send and receive
        /// counts.
        /// </summary>
        public int mItemSend;
        public int mItemReceived;
    }
}
