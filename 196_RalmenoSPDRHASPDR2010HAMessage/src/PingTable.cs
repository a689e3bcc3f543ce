/*
 * One ping result, where mPingSucceed defaults to false until set.
 */
using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class PingTable
    {
        public string mServer;
        public string mFullName;
        public bool mPingSucceed;
    }
}
