/*
 * Declares only fields: a logger shared by all instances, two public string identifiers that start
 * empty, a job configuration reference and an XML message.
 */
using System.Xml;
using System.IO;
using System.Security.AccessControl;
using RalmeNo.FileShare;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    class ApplySettingWorker
    {
        private static EvtaBex mLog = EvtaBex.CreateLog(@"ApplySettingWorker.cs");
        public string mWebappid = "";
        public string mAgentType = "";
        private ConnectorWorkerConfig mConfig;

        private XmlDocument message;
    }
}
