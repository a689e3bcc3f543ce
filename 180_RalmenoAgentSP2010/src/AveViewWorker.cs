/*
 * Holds the state of a view request: a document flag, the site URL and path, the job directory,
 * the config, and the message-queue client, session, request and message.
 */
using System.Net.Sockets;

using Microsoft.SharePoint;

using Ralmeno.Common;
using Ralmeno.Config;

namespace Ralmeno.AgentSP2010
{
    class AveViewWorker
    {      
        private bool isDocument;

        private string siteUrl;
        private string path;

        private EvtaBex mLog;
        private string jobDir;
        private DocAveEDiscoveryConfig mConfig;

        private AveMQClient mClient;
        private string mSessionId;
        private string mRequest;
        private AveMessage mMessage;
    }
}
