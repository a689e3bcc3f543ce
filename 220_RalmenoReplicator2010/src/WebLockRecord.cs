/*
 * Record of one web lock: farm and job ids, web URL, lock type, record time, extra text and the
 * owning thread.
 */
using System;
using System.Threading;

namespace Ralmeno.Replicator2010
{
    public class WebLockRecord
    {
        public Guid farmId;

        public Guid smallJobId;

        public string webUrl;

        public LockType lockType; 

        public DateTime recordTime;

        public string extendText;

        public Thread OwnerThread;
    }

}
