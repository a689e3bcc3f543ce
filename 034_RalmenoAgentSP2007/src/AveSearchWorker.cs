/*
 * Keeps a search request's state: the job config, content XML, a message-queue client, session id,
 * raw request and message.
 */
using Ralmeno.FileTransfer;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;

namespace Ralmeno.AgentSP2007
{
    class AveSearchWorker
    {
        /// <summary>
        /// Null until assigned, unlike the classes that take the static default logger.
        /// </summary>
        private EvtaBex mLog = null;
        private DocAveEDiscoveryConfig mConfig=null;
        string ContentXml;

        private AveMQClient mClient;

        private string mSessionId;
        private string mRequest;
        private AveMessage mMessage;
    }
}
