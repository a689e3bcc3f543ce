using System;
using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Restore Configuration for ArchiveSearchRestore Job
    /// </summary>
    public class RestoreConfig
    {
        /// <summary>
        /// to log the information
        /// </summary>
        private static EvtaBex mLog;
        /// <summary>
        /// Singleton
        /// </summary>
        private static RestoreConfig mConfig = null;

        //private connecting to server and other info
        private string mJobId;
        private string mJobDir;
        private string mContentXmlPath;
        private string mAgentHost;
        private int mAgentPort;
        private string mRootDir;
        private string mServerHost;
        private int mServerPort;
        private int mRestoreOption;
        private string mMediaHost;
        private int mMediaPort;

        private bool mPromoteDelete;
        private Guid mJobGuid;    //Job Guid
        //for real time stub restore feature
        private string stubRestoreCheckPath = string.Empty;   //the path of stubrestorecheck file
        /// <summary>
        /// Keyed by site collection Guid, so each site collection holds at most one string.
        /// </summary>
        private Dictionary<Guid, string> siteCollection;
        private int mRestoreStubType;           //stub restore type: 0 means no restore stub,1 means extension restore stub, 2 means real-time restore stub  
        private bool mDisableEventReceiver;     //whether enable event receiver
        /// <summary>
        /// StubRestoreItem is a struct, so Dequeue and Peek return copies. Changing a returned item
        /// does not change the entry still in the queue.
        /// </summary>
        public Queue<StubRestoreItem> itemQueue = new Queue<StubRestoreItem>();
        private bool mRunWithElevatedPrivileges;
        public string jobInfo;
        
        /// <summary>
        /// Returns the dictionary itself rather than a copy, so changes made by callers show up in
        /// this configuration.
        /// </summary>
        public Dictionary<Guid,string> SiteCollectionIDs
        {
            get { return this.siteCollection; }
        }


        /// <summary>
        /// mDisableEventReceiver
        /// </summary>
        public bool DisableEventReceiver
        {
           get { return this.mDisableEventReceiver; }

        }

        public Guid JobGuid
        {
           get { return this.mJobGuid; }
        }

        /// <summary>
        /// mRestoreStubType
        /// </summary>
        public bool ExtensionStubRestoreEnabled
        {
            // Both stub properties test the same field, so at most one of them is true. A stub
            // type of 0 makes both false.
            get { return mRestoreStubType == STUBRESTORETYPE.EXTENSION; }
        }

        public bool RealTimeStubRestoreEnabled
        {
            get { return mRestoreStubType == STUBRESTORETYPE.REALTIME; }
        }

        /// <summary>
        /// mPromoteDelete
        /// </summary>
        public bool PromoteDelete
        {
            get { return this.mPromoteDelete; }
        }

        /// <summary>
        /// mServerHost
        /// </summary>
        public string ServerHost
        {
            get { return this.mServerHost; }
        }

        /// <summary>
        /// mServerPort
        /// </summary>
        public int ServerPort
        {
            get { return this.mServerPort; }
        }

        /// <summary>
        /// mAgentHost
        /// </summary>
        public string AgentHost
        {
            get { return this.mAgentHost; }
        }

        /// <summary>
        /// mAgentPort
        /// </summary>
        public int AgentPort
        {
            get { return this.mAgentPort; }
        }

        /// <summary>
        /// mJobDir
        /// </summary>
        public string JobDir
        {
            get { return this.mJobDir; }
        }

        /// <summary>
        /// mJobId
        /// </summary>
        public string JobId
        {
            get { return this.mJobId; }
        }

        /// <summary>
        /// mContentXmlPath
        /// </summary>
        public string ContentXmlPath
        {
            get { return this.mContentXmlPath; }
        }

        /// <summary>
        /// mRootDir
        /// </summary>
        public string RootDir
        {
            get { return this.mRootDir; }
        }

        /// <summary>
        /// mMediaHost
        /// </summary>
        public string MediaHost
        {
            // In this class only MediaHost and MediaPort have setters. Every other setting is
            // read-only from outside once loaded.
            get { return this.mMediaHost; }
            set { this.mMediaHost = value; }
        }

        /// <summary>
        /// mMediaPort
        /// </summary>
        public int MediaPort
        {
            get { return this.mMediaPort; }
            set { this.mMediaPort = value; }
        }

        public int RestoreOption { get { return this.mRestoreOption; } }
        public bool RunWithElevatedPrivileges{ get { return this.mRunWithElevatedPrivileges; } }

    }
}
