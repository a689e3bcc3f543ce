/*
 * Declares ListsBatchCreation, which holds a config plus a static XmlDocument and Guid shared by
 * every instance.
 */
using System;
using System.IO;
using System.Xml;



using Ralmeno.Common;

using Microsoft.SharePoint;
using System.Runtime.CompilerServices;


namespace RalmeNo.FileShare
{
    public class ListsBatchCreation
    {
        private static EvtaBex mLog = new EvtaBex(typeof(ListsBatchCreation).FullName);

        private ConnectorWorkerConfig mConfig;
        public static XmlDocument mXdoc;
        public static Guid mId;
    }
}
