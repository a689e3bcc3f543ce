using System;
using System.Net.Sockets;
using Ralmeno.Common;
using System.Runtime.Remoting.Messaging;
using Ralmeno;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 117584 $")]
    public class AveMessager
    {
        private const string WROKBINARYNAME = "NorreZoFMEndUserWorker.exe";
        /// <summary>
        /// Static, so one logger is shared by every AveMessager instance.
        /// </summary>
        public static EvtaBex mLog;
        private Socket mTcp;
        private Guid GUID;
    }
}
