using System.Collections;
using System.Net.Sockets;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class RemoteMessageReceiver
    {
        private EvtaBex mLog = EvtaBex.Instance;
        private bool m_Stoped = false;          // mark for stop the Listener
        private int m_LocalPort;                // local port for listening
        private string m_JobId;                 // the identifier of the job we run.
        private AveMQClient mClient;            // the instance of AveClient

        /// <summary>
        /// Non-generic collections hold object, so every entry has to be cast when it is read.
        /// </summary>
        private ArrayList m_MessageProcessors;  // a collections of message Processors
        private Queue m_ReceiveQueue;           // a queue used for saving received messages
        private Queue m_WaitQueue;              // a queue used for recording waiting messages
        private ArrayList m_WaitTypeQueue;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string mIdentifer ="";
    }


}
