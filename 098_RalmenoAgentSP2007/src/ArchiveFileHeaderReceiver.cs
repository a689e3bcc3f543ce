/*
 * Implements IFileSenderResponseWorker with a busy flag that has its own lock object, a public
 * link to an ArchiveCreateStub, and an elevation flag that starts false.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using BackupStreamWrapper;
using MFStreamWrapper;
using Microsoft.SharePoint;
using System.Security.Principal;

namespace Ralmeno.AgentSP2007
{
    internal class ArchiveFileHeaderReceiver : IFileSenderResponseWorker
    {
        #region Fields

        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public ArchiveCreateStub createStub;
        private object isBusyLock = new object();
        public bool isBusy = false;
        private bool elevatePrivileges = false;

        #endregion
    }
}
