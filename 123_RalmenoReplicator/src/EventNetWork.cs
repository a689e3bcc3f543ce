/*
 * EventNetWork holds a TcpListener with its port, address and IPv6 flag, a byte buffer, and static
 * state for received messages and for server start and stop.
 */
using System.Collections.Generic;

using System.Net.Sockets;

using Ralmeno.Common;
using System.Xml.Serialization;
using System.Security.Principal;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 116042 $")]
    class EventNetWork
    {
        public string ServerAddress
        {
            get;
            set;
        }

        private int mPort;

        private bool mIsIPV6;
        private string mIPAddr;

        /// <summary>
        /// Static, so one queue is shared by every EventNetWork instance in the process.
        /// </summary>
        private static Queue<string> mReceivedMessageQueue;

        /// <summary>
        /// Static like the queue, so the started and stopped flags are process-wide, not per
        /// instance.
        /// </summary>
        private static bool mServerAlreadyStarted;

        private static bool mServerStopped;

        private TcpListener mServer;

        private string mServeName;

        private byte[] mCommonBuffer;

        private static EvtaBex mLog;
    }
}
