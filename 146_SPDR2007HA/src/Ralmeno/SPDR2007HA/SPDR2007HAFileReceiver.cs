/*
 * Holds fields for a file receiver. Receiver keeps a logger, TCP listener and listening port
 * shared across instances, plus per-instance job, keep-alive session, process and message-queue
 * client fields.
 */
using System;

using Ralmeno.Common;
using System.Net.Sockets;

#region SPDR2007HAFileReceiver

namespace Ralmeno.SPDR2007HA
{
    public class Receiver
    {

        private static EvtaBex mLog;
        private static TcpListener mTcpListener;
        /// <summary>
        /// Starts at -1 until a port is set.
        /// </summary>
        private static int mListeningPort = -1;
        private string mJobId;
        private string mKeepAliveSessionId;
        private string mKeepAliveIdentifier;
        private string mKeepAliveHostFullName;
        private int mKeepAliveHostPort;
        private int mProcessId;
        private static bool mStopQuit = false;

        private DateTime mTimeOut;
        private int mListenPort;

        private AveMQClient mqClient;
    }
}
#endregion

#region SPDR2007HAFileReceiverMain

namespace Ralmeno.SPDR2007HA
{
    [AveVersion("$Revision: 103700 $")]
    class SPDR2007HAFileReceiverMain
    {

        private static EvtaBex mLog;
    }
}
#endregion
