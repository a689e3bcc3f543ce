/*
 * Declares InstallSolutionWorker's state: config, message, agent type, install and remove flags,
 * and two event id strings.
 */
using System.Data.OleDb;

using System.IO;
using System.Xml;
using System.Management;


using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    internal class InstallSolutionWorker
    {
        /// <summary>
        /// Built from InstallBlobComWorker's full name rather than this class's own name.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(typeof(InstallBlobComWorker).FullName);
        private ConnectorWorkerConfig mConfig;
        private XmlDocument message;
        private string mFSDLEventID = "9139";
        private string mVDLEventID = "9239";
        public string mAgentType;
        public bool mIsInstall;
        public bool mNeedRemove;
    }
}
