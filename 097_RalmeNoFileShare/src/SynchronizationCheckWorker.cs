/*
 * Declares a logger, an agent type string that starts empty, and per-instance configuration and
 * XML message references, in an internal class.
 */
using System.Data.SqlClient;
using System.Xml;
using RalmeNo.FileShare;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    internal class SynchronizationCheckWorker
    {
        private static EvtaBex mLog = EvtaBex.CreateLog(@"AgentManager.cs");
        public string mAgentType = "";
        private ConnectorWorkerConfig mConfig;

        private XmlDocument message;        
    }
}
