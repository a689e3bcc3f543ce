/*
 * Holds the state of an offline worker: its configuration, a count measured against a total, an
 * alive flag, a monitor object and an int named last.
 */
using Microsoft.SharePoint;
using System.Security.Cryptography;
using System.Resources;
using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.AgentSP2010
{
    class AveOffLineWorker
    {
        #region Fields
        private EvtaBex mLog;

        private DocAveEDiscoveryConfig mConfig;

        private int mCount;

        private int mTotal;

        private bool mIsAlive;

        private object monitor;

        private int last;
        #endregion
    }
}
