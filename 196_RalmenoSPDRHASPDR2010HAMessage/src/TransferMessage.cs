/*
 * HAMessage timing one database transfer between product and standby servers. Unset DateTime
 * fields stay at DateTime.MinValue.
 */
using System;
using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class TransferMessage
    :HAMessage
    {
        public string mProductServer;
        public string mStandbyServer;
        public string mServerName;
        public string mDBName;
        public DateTime mTransferStartTime;
        public DateTime mTransferEndTime;
        public string mError;
        public string mJobId;
     
    }
}
