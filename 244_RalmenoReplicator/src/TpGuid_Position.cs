/*
 * Pairs a Guid, mTpGuid, with a long file position value.
 */
using System;

namespace Ralmeno.Replicator
{
    public class TpGuid_Position
    {
        public Guid mTpGuid;
        public long mFilePosition;
    }
}
