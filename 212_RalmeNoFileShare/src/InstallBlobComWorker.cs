/*
 * Declares InstallBlobComWorker's state: a config, public type and agent type strings, and a
 * static XmlDocument and Guid.
 */
using System;
using System.Data.OleDb;

using System.IO;
using System.Xml;
using System.Management;
using System.Runtime.InteropServices;


using Ralmeno.Common;
using System.Runtime.CompilerServices;

/*
 * This worker use to install blob com 
 */

namespace RalmeNo.FileShare
{
    internal class InstallBlobComWorker
    {
        private static EvtaBex mLog = new EvtaBex(typeof(InstallBlobComWorker).FullName);

       private ConnectorWorkerConfig mConfig;
        public string mType;
        public string mAgentType;
        /// <summary>
        /// Static, so every instance sees the same document and id, and one assignment replaces
        /// them for all.
        /// </summary>
        public static XmlDocument mXdoc;
        public static Guid mId;
    }
}
