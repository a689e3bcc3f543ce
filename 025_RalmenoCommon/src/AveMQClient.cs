using System;
using System.Threading;

namespace Ralmeno.Common
{
    ///<summary>
    /// A client of the agent's message queue (the service's MQConnect requests): Connect keeps a
    /// connection open for its session (type 0) and hands each message for its identifier that the
    /// queue sends on it to MessageReceivers; SendMessage puts one message for its session on a new
    /// connection (type 1).
    ///</summary>
    public class AveMQClient
    {
        public delegate void MessageReceiver(AveMessage message);

        public event MessageReceiver MessageReceivers;

        private string mHost;
        private string mIdentifier;
        private int mPort;
        private AveNetwork mNetwork;
        private Thread mReader;

        public void Connect(string host, int port, string sessionId, string identifier)
        {
            mHost = host;
            mPort = port;
            mIdentifier = identifier;
            mNetwork = AveNetwork.Connect(host, port);
            mNetwork.SendMessage("<MQConnect type=\"0\" sessionId=\"" + AveConverter.textToXml(sessionId)
                + "\" identifier=\"" + AveConverter.textToXml(identifier) + "\" />");
            mReader = new Thread(ReadMessages);
            mReader.IsBackground = true;
            mReader.Start();
        }

        private void ReadMessages()
        {
            try
            {
                while (true)
                {
                    string xml = mNetwork.ReceiveMessage();
                    if (string.IsNullOrEmpty(xml))
                    {
                        return;
                    }
                    AveMessage message = AveMessage.FromXml(xml);
                    MessageReceiver receivers = MessageReceivers;
                    if (receivers != null && message.GetReceiver() == mIdentifier)
                    {
                        receivers(message);
                    }
                }
            }
            catch (Exception)
            {
                // The connection was closed (DisConnect) or broke: no more messages.
            }
        }

        public void SendMessage(AveMessage message)
        {
            AveNetwork network = AveNetwork.Connect(mHost, mPort);
            try
            {
                network.SendMessage("<MQConnect type=\"1\" />");
                network.SendMessage(message.ToXml());
                network.ReceiveMessage();
            }
            finally
            {
                network.Shutdown();
            }
        }

        public void DisConnect()
        {
            if (mNetwork != null)
            {
                mNetwork.Shutdown();
                mNetwork = null;
            }
        }
    }
}
