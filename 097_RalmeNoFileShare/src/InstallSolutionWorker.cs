/*
 * Declares a shared logger, an agent type string that starts empty and an install flag that starts
 * false. It also keeps per-instance configuration and XML message references, so the default state
 * means not installing.
 */
using System.Xml;
using System.IO;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using RalmeNo.FileShare;
using Ralmeno.Common;
using Ralmeno.Common.Utility;

namespace RalmeNo.FileShare
{
    class InstallSolutionWorker
    {
        private static EvtaBex mLog = EvtaBex.CreateLog(@"InstallSolutionWorker.cs");
        public string mAgentType = "";
        public bool mIsInstall = false;
        private ConnectorWorkerConfig mConfig;

        private XmlDocument message;
    }
}
