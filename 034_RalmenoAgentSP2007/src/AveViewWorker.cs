/*
 * Keeps a view request's state: whether the target is a document, its site URL and path, the job
 * directory, the config, a message-queue client, session id, request and message.
 */
using System;

using Ralmeno.FileTransfer;
using Ralmeno.Common;
using Ralmeno.MySecurity;
using Ralmeno.AgentSP2007;

namespace Ralmeno.AgentSP2007
{
    class AveViewWorker
    {
        private bool isDocument;
        private String siteUrl;
        private String path;
        /// <summary>
        /// No initializer, so it stays null until assigned, and logging through it before then
        /// throws NullReferenceException.
        /// </summary>
        private EvtaBex mLog = null;

        private string jobDir;
        private DocAveEDiscoveryConfig mConfig=null;

        private AveMQClient mClient;

        private string mSessionId;
        private string mRequest;
        private AveMessage mMessage;
    }
}
