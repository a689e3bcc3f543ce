/*
 * Declares SynchronizationWorker's state: agent type, config, an FSDLJobReport, and a flag that
 * starts false. Its EvtaBex is built from ConnectorWorker's full name rather than this class's.
 */
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;


using System.Messaging;
using System.Xml.Serialization;
using System.ServiceProcess;



using Ralmeno.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace RalmeNo.FileShare
{
    internal class SynchronizationWorker
    {
        private static EvtaBex mLog = new EvtaBex(typeof(ConnectorWorker).FullName);
        public string mAgentType;
        private ConnectorWorkerConfig mConfig;
        private FSDLJobReport mReport;
        private bool KillJobProgressReportThread = false;
    }
}
