/*
 * Declares the state of a receiver. It holds an EvtaBex, a TcpListener, two AveMQClient fields,
 * keep-alive session details, a process id, a timeout, a transfer type and a list of threads.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAFileReceiver
{
    public class Receiver
    {
        private static EvtaBex mLog;
        private static TcpListener mTcpListener;

        private AveMQClient mControlMQClient;
        /// <summary>
        /// Starts at -1 and is static, so all instances share it.
        /// </summary>
        private static Int32 mListeningPort = -1;
        private string mJobId;

        private string mKeepAliveSessionId;
        private string mKeepAliveIdentifier;
        private string mKeepAliveHostFullName;
        private Int32 mKeepAliveHostPort;
        private Int32 mProcessId;
        /// <summary>
        /// Static, so one stop flag covers every instance.
        /// </summary>
        private static bool mStopQuit = false;
        private DateTime mTimeOut;

        private int mListenPort;
        private AveMQClient mqClient;
        private TransferType mTransferType;
        private List<Thread> mReceiveThreads;
    }
}
