/*
 * Declares a logger and a per-instance configuration. The XML document and Guid are static, so all
 * instances and callers read and write the same two values.
 */
using System;
using System.Xml;
using Microsoft.SharePoint;
using RalmeNo.FileShare;
using Ralmeno.Common;
using RalmeNo.DocAve.Connectors.SP2010.GUI.DataStore;
using RalmeNo.DocAve.Connector.MediaLibrary.GUI.DataStore;

namespace RalmeNo.FileShare
{
    public class ListsBatchCreation
    {
        private static EvtaBex mLog = EvtaBex.CreateLog(@"ListsBatchCreationWorker.cs");
        private ConnectorWorkerConfig mConfig;
        public static XmlDocument mXdoc;
        public static Guid mId;
    }
}
