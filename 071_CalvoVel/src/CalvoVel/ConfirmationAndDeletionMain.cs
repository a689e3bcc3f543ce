using System;
using System.Web;
using System.Net.Sockets;
using Ralmeno.Common;

namespace CalvoVel
{
    class ConfirmationAndDeletionMain
    {
        private AveMQClient mClient;
        private DateTime mDeadLine;
        /// <summary>
        /// Static, so one logger is shared by all instances.
        /// </summary>
        private static EvtaBex mLog;
    }
}
