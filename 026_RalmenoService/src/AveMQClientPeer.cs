using System;
using Ralmeno.Common;

namespace Ralmeno.Service
{
    ///<summary>
    /// A connection kept open for one message queue session.
    ///</summary>
    public class AveMQClientPeer
    {
        private AveMQServer mServer;
        private string mSessionId;
        private string mIdentifier;
        private AveNetwork mNetwork;

        public AveMQClientPeer(AveMQServer server, string sessionId, string identifier, AveNetwork network)
        {
            mServer = server;
            mSessionId = sessionId;
            mIdentifier = identifier;
            mNetwork = network;
        }

        public string SessionId
        {
            get { return mSessionId; }
        }

        public bool Send(string message)
        {
            try
            {
                lock (this)
                {
                    mNetwork.SendMessage(message);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
