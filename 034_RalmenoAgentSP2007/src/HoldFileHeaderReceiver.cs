using Ralmeno.FileTransfer;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    partial class HoldFileHeaderReceiver : Ralmeno.FileTransfer.IFileSenderResponseWorker
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;
        // Write lock for event and socket, only allow single user access socket at same time.
        private object isBusyLock = new object();
        //get engine if is busy
        public bool isBusy = false;
        /// <summary>
        /// Public field with no initializer, so it stays null until the owner assigns a
        /// HoldItemByPermission instance.
        /// </summary>
        public HoldItemByPermission changePerm;
        //count success and failed number 
        private AveJobResult jobReport;
      
    }
}
