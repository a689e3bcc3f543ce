/*
 * Response-handling state for a file sender: the stub creator it works with, a busy flag with a
 * private object to lock on while changing it, an elevate-privileges switch that starts off, and a
 * shared logger.
 */
using System;
using System.Reflection;
using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.ExtArchiver2010.Backup
{
    partial class ArchiveFileHeaderReceiver : IFileSenderResponseWorker
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ArchiveCreateStub createStub;
        private Object isBusyLock = new Object();
        public bool isBusy = false;
        private bool elevatePrivileges = false;
    }
}
