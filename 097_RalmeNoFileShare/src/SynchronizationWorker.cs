/*
 * Declares a logger, an agent type string that starts empty and the job configuration. It also
 * keeps a job report that starts null and a progress-thread flag that starts false.
 */
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using RalmeNo.FileShare;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    class SynchronizationWorker
    {
        private static EvtaBex mLog = EvtaBex.CreateLog(@"AgentManager.cs");
        public string mAgentType = "";
        private ConnectorWorkerConfig mConfig;

        private FSDLJobReport mReport = null;
        private bool KillJobProgressReportThread = false;       
    }
}
