/*
 * Holds the state of a search request: logger, eDiscovery config, content XML, message-queue
 * client, session id, raw request and message.
 */
using System.Net.Sockets;

using Ralmeno.Common;
using Ralmeno.Config;
using Microsoft.SharePoint.AveUtility;

namespace Ralmeno.AgentSP2010
{
    class AveSearchWorker
    {
        private EvtaBex mLog;
        private DocAveEDiscoveryConfig mConfig;
        private string ContentXml;
        private AveMQClient mClient;
        private string mSessionId;
        private string mRequest;
        private AveMessage mMessage;
    }
}
