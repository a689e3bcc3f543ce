using Ralmeno.Common;

namespace AveSP2010ReportCenterMain
{
    /// <summary>
    /// An entity of client send agrs
    /// </summary>
    internal class MsgParameter
    {
        /// <summary>
        /// Holds the queue client, the message and the session ID that travel with a send.
        /// </summary>
        private AveMQClient mClient;
        private AveMessage mMsg;
        private string mSessionID;

        public AveMQClient Client { get; }
        public AveMessage Msg { get; }
        public string SessionID { get; }
    }
}
