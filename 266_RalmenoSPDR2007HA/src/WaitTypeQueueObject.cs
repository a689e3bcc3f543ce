/*
 * An internal record of a session id, the names it waits on and its last keep-alive time.
 */
using System;

namespace Ralmeno.SPDR2007HA
{
    internal class WaitTypeQueueObject
    {
        public string SessionId;
        public string[] WaitNames;
        public DateTime LastKeepAliveTimeStamp;
    }


}
