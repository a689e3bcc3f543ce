/*
 * Declares SynchronizationCheckWorker's state: agent type, config and message. Its EvtaBex is
 * built from ConnectorWorker's full name.
 */
using System.Data.OleDb;

using System.IO;
using System.Xml;
using System.Management;



using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    internal class SynchronizationCheckWorker
    {
        private static EvtaBex mLog = new EvtaBex(typeof(ConnectorWorker).FullName);
        public string mAgentType;
        private ConnectorWorkerConfig mConfig;
        private XmlDocument message;
    }
}
