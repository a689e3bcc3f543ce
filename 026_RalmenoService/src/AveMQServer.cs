using System;
using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.Service
{
    ///<summary>
    /// The agent's message queue: peers keep a connection open per session, clients put messages
    /// for a session, and messages wait for their peer.
    ///</summary>
    public class AveMQServer
    {
        private static AveMQServer mServer = new AveMQServer();
        private Dictionary<string, AveMQClientPeer> mPeers = new Dictionary<string, AveMQClientPeer>();
        private Dictionary<string, List<string>> mMessages = new Dictionary<string, List<string>>();

        public static AveMQServer GetAveMQServer()
        {
            return mServer;
        }

        public void AddMQClientPeer(AveMQClientPeer peer)
        {
            List<string> waiting;
            lock (this)
            {
                mPeers[peer.SessionId] = peer;
                if (mMessages.TryGetValue(peer.SessionId, out waiting))
                    mMessages.Remove(peer.SessionId);
            }
            if (waiting != null)
                foreach (string message in waiting)
                    peer.Send(message);
        }

        ///<summary>
        /// Reads one message for a session from the connection and hands it to the session's peer,
        /// or keeps it until the peer connects.
        ///</summary>
        public void ClientDirectConnectMQServerToPutMessage(AveNetwork network)
        {
            string message = network.ReceiveMessage();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(message);
            string sessionId = doc.DocumentElement.GetAttribute("sessionId");
            AveMQClientPeer peer;
            lock (this)
            {
                if (!mPeers.TryGetValue(sessionId, out peer))
                {
                    if (!mMessages.ContainsKey(sessionId))
                        mMessages[sessionId] = new List<string>();
                    mMessages[sessionId].Add(message);
                }
            }
            if (peer != null && !peer.Send(message))
            {
                lock (this)
                {
                    mPeers.Remove(sessionId);
                }
            }
            network.SendMessage("<Response type=\"0\"><MQConnect sessionId=\"" + System.Security.SecurityElement.Escape(sessionId) + "\" /></Response>");
        }

        public void RemoveMessageWithSessionId(AveNetwork network, string sessionId)
        {
            lock (this)
            {
                mMessages.Remove(sessionId);
                mPeers.Remove(sessionId);
            }
            network.SendMessage("<Response type=\"0\"><MQConnect sessionId=\"" + System.Security.SecurityElement.Escape(sessionId) + "\" /></Response>");
        }
    }
}
