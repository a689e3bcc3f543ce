using System;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    //Just update the stamp of the publicserver(with the SyncServerWorker program running.)
         [AveVersion("$Revision: 103700 $")]
    public class ServerStampUpdater
    {
        /// <summary>
        /// Static, so the stamp is shared across all instances, while mJobId and mQuit belong to
        /// each instance.
        /// </summary>
        static DateTime stamp;
        private static EvtaBex mLog;
        
        private String mJobId;
        private bool mQuit = false;

        
    }
}
