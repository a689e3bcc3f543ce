/*
 * Loads and exposes the settings of a real-time SharePoint archive job. InitializaNoApi has to run
 * first. It stores the log, the XML document and its path, then copies the attributes of the RT_SP
 * job element into fields that the read-only properties return. The document and the real-time
 * dictionaries are static, so every BackupConfig in the process shares the last document loaded.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class BackupConfig
    {
        private EvtaBex mLog;
        /// <summary>
        /// Static while most other fields belong to the instance: InitializaNoApi on any instance
        /// replaces the document that every instance's XmlDocument property returns.
        /// </summary>
        private static XmlDocument mDoc;
        private string mConfigFile;
        private string mServerName;
        private string mServerPort;
        private string mAgentType;
        private string mAgentHost;
        private string mJobId;
        private string mFarmName;
        private Dictionary<string, string> mSiteConfig;
        private Dictionary<string, string> mRBSContentDBConfig;        
        private Dictionary<string, string> mWebAppConfig;
        private Dictionary<string, string> mRBSWebAppConfig;
        private Dictionary<string, XmlElement> mMediaInfoCollection;
        private string[] mStubHeaders;
        /// <summary>
        /// mRTConfig, mRBSRTConfig and the two header maps are static as well, so they are shared
        /// across instances in the same way as mDoc.
        /// </summary>
        private static Dictionary<Guid, List<XmlElement>> mRTConfig;
        private static Dictionary<Guid, List<XmlElement>> mRBSRTConfig;
        private static Dictionary<string, string> mConfigHeader;
        private static Dictionary<string, string> mRBSConfigHeader;
        private string mRealTimeAgentType;
        private int mStoreType;
        private int mOperation;
        private string mjobDir;        
        private bool mIsTestRun;
        private long mMinSize;
        /// <summary>
        /// Reads the job settings from an already-loaded document and visits every Job element
        /// whose JobType is RT_SP. If several match, the last one's values win; if none match, the
        /// fields keep their previous values. GetAttribute returns an empty string for an absent
        /// attribute. A missing or non-numeric Opertaion or MinSize value therefore throws
        /// FormatException, after any earlier fields of that job were already assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializaNoApi(XmlDocument xmlDoc, string configfile, EvtaBex log)
        {
            mLog = log;
            mDoc = xmlDoc;
            mConfigFile = configfile;
            foreach (XmlElement job in xmlDoc.GetElementsByTagName("Job"))
            {
                if (job.GetAttribute("JobType") == "RT_SP")
                {
                    // The operation code is read from the attribute named Opertaion, exactly as
                    // spelled here.
                    mOperation = Convert.ToInt32(job.GetAttribute("Opertaion"));
                    mServerName = job.GetAttribute("BackupServerName");
                    mServerPort = job.GetAttribute("BackupServerPort");
                    mAgentType = job.GetAttribute("AgentType");
                    mAgentHost = job.GetAttribute("AgentHost");
                    mJobId = job.GetAttribute("JobId");
                    mFarmName = job.GetAttribute("FarmName");
                    mMinSize = long.Parse(job.GetAttribute("MinSize"));
                    mjobDir = job.GetAttribute("JobDir");
                }
            }
        }
        /// <summary>
        /// Names a folder called retracted under the job directory; for a JobDir of C:\job it gives
        /// C:\job\retracted.
        /// </summary>
        protected string RealTempFolder { [MethodImpl(MethodImplOptions.NoInlining)] get { return Path.Combine(mjobDir, "retracted"); } }
        public long MinSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return mMinSize; } }
        public bool IsTestRun { [MethodImpl(MethodImplOptions.NoInlining)] get { return mIsTestRun; } }
        public string JobDir { [MethodImpl(MethodImplOptions.NoInlining)] get { return mjobDir; } }
        public string ConfigFilePath { [MethodImpl(MethodImplOptions.NoInlining)] get { return mConfigFile; } }
        public int Operation { [MethodImpl(MethodImplOptions.NoInlining)] get { return mOperation; } }
        public string ServerName { [MethodImpl(MethodImplOptions.NoInlining)] get { return mServerName; } }
        /// <summary>
        /// Converted on each read, so an empty BackupServerPort throws FormatException here rather
        /// than during InitializaNoApi. A field that was never set gives 0.
        /// </summary>
        public int ServerPort { [MethodImpl(MethodImplOptions.NoInlining)] get { return Convert.ToInt32(mServerPort); } }
        public string AgentType { [MethodImpl(MethodImplOptions.NoInlining)] get { return mAgentType; } }
        public string AgentHost { [MethodImpl(MethodImplOptions.NoInlining)] get { return mAgentHost; } }
        public string JobId { [MethodImpl(MethodImplOptions.NoInlining)] get { return mJobId; } }
        /// <summary>
        /// The only writable property, so callers can replace the farm name read from the job
        /// element.
        /// </summary>
        public string FarmName { [MethodImpl(MethodImplOptions.NoInlining)] get { return mFarmName; } [MethodImpl(MethodImplOptions.NoInlining)] set { mFarmName = value; } }
        /// <summary>
        /// Not a configured value: each read returns the current UTC time in DateTime ticks of 100
        /// nanoseconds.
        /// </summary>
        public long DateTimeNow { [MethodImpl(MethodImplOptions.NoInlining)] get { return DateTime.UtcNow.Ticks; } }


        #region For real-time archive agent
        public Dictionary<string, string> ResetWebapp { [MethodImpl(MethodImplOptions.NoInlining)] get { return mWebAppConfig; } }
        public Dictionary<string, string> ResetRBSWebapp { [MethodImpl(MethodImplOptions.NoInlining)] get { return mRBSWebAppConfig; } }
        public Dictionary<string, string> RBSConfigHeader { [MethodImpl(MethodImplOptions.NoInlining)] get { return mRBSConfigHeader; } }
        public Dictionary<Guid, List<XmlElement>> RTConfig { [MethodImpl(MethodImplOptions.NoInlining)] get { return mRTConfig; } }
        public Dictionary<Guid, List<XmlElement>> RBSRTConfig { [MethodImpl(MethodImplOptions.NoInlining)] get { return mRBSRTConfig; } }
        public string RealTimeAgentType { [MethodImpl(MethodImplOptions.NoInlining)] get { return mRealTimeAgentType; } }
        public int StoreType { [MethodImpl(MethodImplOptions.NoInlining)] get { return mStoreType; } }
        
        #endregion



        public XmlDocument XmlDocument { [MethodImpl(MethodImplOptions.NoInlining)] get { return mDoc; } }
    }
}
