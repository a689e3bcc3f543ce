/*
 * Implements IFileSenderResponseWorker for hold handling. It keeps a busy flag with its own lock
 * object, a HoldItemByPermission in changePerm, and a job report.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Claims;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using Ralmeno.Module;
using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.AgentSP2010
{
    class HoldFileHeaderReceiver : IFileSenderResponseWorker
    {
        private static EvtaBex mLog;

        /// <summary>
        /// The lock object is private and per instance, so each receiver has its own.
        /// </summary>
        private object isBusyLock = new object();

        public bool isBusy = false;

        public HoldItemByPermission changePerm;

        private AveJobResult jobReport;
    }
}
