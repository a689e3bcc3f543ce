/*
 * Carries one message exchange: the text to send and the text received, the target host and port,
 * a linked RemoteMessageReceiver, error text, and identifying strings.
 */
using System.Net.Sockets;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class MessageProcessor
    {
        /// <summary>
        /// Unlike the static references in most classes here, mLog is an instance field, so it is
        /// read once for each MessageProcessor.
        /// </summary>
        private EvtaBex mLog = EvtaBex.Instance;

        public string mMessageToSend;             // to be sent
        public string mReceivedMessage;           // to be received

        public string mTargetHost;
        public int mTargetPort;
        public RemoteMessageReceiver mRemoteMessageReceiver;

        public string mErrorInfo;
        public string mIdentifer;
        public string mSessionId;
        public string mMessageName;   
    }
}
