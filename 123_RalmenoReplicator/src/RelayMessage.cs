using Microsoft.SharePoint;


using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    class RelayMessage
    {
        /// <summary>
        /// thats where the message come from
        /// </summary>
        private EventNetWork mSource;

        /// <summary>
        /// that's where the message goes to.
        /// </summary>
        private EventManager mTarget;

        /// <summary>
        /// XmlDocument is not thread-safe, so one RelayMessage should be used from one thread.
        /// </summary>
        private XmlDocument mDoc;

        private string mStopFilePath;

        private bool mIsStop;

        private static EvtaBex mLog;
    }
}
