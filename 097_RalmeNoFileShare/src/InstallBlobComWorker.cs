/*
 * Declares a logger, two string fields that start empty and a per-instance configuration. The XML
 * document and Guid are static, so every instance shares them.
 */
using System;
using System.Xml;
using RalmeNo.FileShare;
using Ralmeno.Common;
using Ralmeno.Common.Utility;

namespace RalmeNo.FileShare
{
    class InstallBlobComWorker
    {
        private static EvtaBex mLog = EvtaBex.CreateLog(@"InstallBlobComWorker.cs");
        public string mType = "";
        public string mAgentType = "";
        private ConnectorWorkerConfig mConfig;
        public static XmlDocument mXdoc;
        public static Guid mId;
    }
}
