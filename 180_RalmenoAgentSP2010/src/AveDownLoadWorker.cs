/*
 * Holds the state of a download worker: its configuration, the request text, a public file sender,
 * a total count, an alive flag, a monitor object and an int named last.
 */
using Microsoft.SharePoint;
using System.Security.Cryptography;
using System.Resources;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using System.Net.Sockets;

namespace Ralmeno.AgentSP2010
{
    class AveDownLoadWorker
    {
        #region Fields
        private EvtaBex mLog;

        private DocAveEDiscoveryConfig mConfig;

        private string mRequest;
        public IFileSender mFTC;

        private int mTotal;

        private bool mIsAlive;

        private object monitor;

        private int last;
        #endregion
    }
}
