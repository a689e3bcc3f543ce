/*
 * Declares the state ApplySettingWorker holds: a web application id string, an agent type string,
 * a ConnectorWorkerConfig and an XmlDocument message.
 */
using System.Data.OleDb;

using System.IO;
using System.Xml;
using System.Management;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    internal class ApplySettingWorker
    {
        /// <summary>
        /// Static, so every instance shares one EvtaBex built from the class's full name.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(typeof(ApplySettingWorker).FullName);
        public string mWebappid;
        public string mAgentType;
        private ConnectorWorkerConfig mConfig;
        private XmlDocument message;
   }
}
