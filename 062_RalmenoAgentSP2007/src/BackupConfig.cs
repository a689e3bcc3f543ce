/*
 * Keeps the job's settings in private fields and exposes them through getters; only FarmName can
 * be set from outside. Most string fields start as empty strings, JobDir starts as null and
 * MinSize as 0. mRTConfig and mConfigHeader are static, so every instance reads and writes the
 * same two dictionaries. ConfigHeader hands out that shared dictionary itself.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using System.Xml;

using Microsoft.SharePoint.Administration;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Ralmeno.AgentSP2007
{
    internal class BackupConfig
    {

        #region fields

        EvtaBex mLog = new EvtaBex();

        string mConfigFile = string.Empty;



        string mServerName = string.Empty;

        string mServerPort = string.Empty;

        string mAgentType = string.Empty;

        string mAgentHost = string.Empty;

        string mJobId = string.Empty;

        string mFarmName = string.Empty;

        string[] mStubHeaders = null;

        string mRealTimeAgentType = string.Empty;

        /// <summary>
        /// Has no initializer, so it stays null unless a value is stored.
        /// </summary>
        Dictionary<string, string> mSiteConfig;

        /// <summary>
        /// ResetWebapp returns this field as it is; with no initializer, that getter yields null
        /// until a dictionary is assigned.
        /// </summary>
        Dictionary<string, string> mWebAppConfig;
        
        // used for every treenode for MediaInfo
        Dictionary<string, XmlElement> mMediaInfoCollection = new Dictionary<string, XmlElement>();
        static Dictionary<Guid, List<XmlElement>> mRTConfig = new Dictionary<Guid, List<XmlElement>>();
        static Dictionary<string, string> mConfigHeader = new Dictionary<string, string>();

        int mOperation;
        string mjobDir = null;
        bool mIsTestRun;

        long mMinSize = 0;

        string mFileFilterIdSelect = string.Empty;
        string mFileFilterId = string.Empty;

        protected string RealTempFolder
        {
            // Path.Combine does not expand environment variables, so the result keeps the literal
            // %TEMP% token in front of the folder name; a caller needs to expand it before using
            // it as a real path.
            get { return Path.Combine("%TEMP%", AveConstants.AVE_TEMP_FOLDER); }
        }

        public long MinSize
        {
            get { return mMinSize; }
        }

        public string FileFilterIdSelect
        {
            get
            {
                return mFileFilterIdSelect;
            }
        }

        public string FileFilterId
        {
            get
            {
                return mFileFilterId;
            }
        }

        public bool IsTestRun
        {
            get
            {
                return mIsTestRun;
            }
        }

        public string JobDir
        {
            // BackupItemBuilder builds its file paths by appending a backslash and a file name to
            // this value, for content.tree and retractedWebapplication.txt.
            get { return mjobDir; }
        }

        /// <summary>
        /// Gets config file path.
        /// </summary>
        public string ConfigFilePath
        {
            get { return mConfigFile; }
        }

        /// <summary>
        /// Gets operation.
        /// </summary>
        public int Operation
        {
            get { return mOperation; }
        }

        /// <summary>
        /// Gets server name.
        /// </summary>
        public string ServerName
        {
            get { return mServerName; }
        }

        /// <summary>
        /// Gets server port.
        /// </summary>
        public int ServerPort
        {
            get
            {
                try
                {
                    // Any parse failure falls to -1: an unset port (the empty-string default),
                    // non-numeric text, or a value too large for int. For example, "8080" gives
                    // 8080, and "" gives -1.
                    return int.Parse(mServerPort);
                }
                catch
                {
                    return -1;
                }
            }
        }

        #endregion


        /// Server Info

        /// <summary>
        /// Gets agent type.
        /// </summary>
        public string AgentType
        {
            get { return mAgentType; }
        }

        /// <summary>
        /// Gets hostname string to be sent as agent host param.
        /// (In agent register and remote artool callback servlets)
        /// </summary>
        public string AgentHost
        {
            get { return mAgentHost; }
        }

        /// <summary>
        /// Gets job id.
        /// </summary>
        public string JobId
        {
            get { return mJobId; }
        }

        /// <summary>
        /// Gets or sets farm name.
        /// </summary>
        public string FarmName
        {
            get { return mFarmName; }
            set { mFarmName = value; }
        }

        /// <summary>
        /// Gets datetime now.
        /// </summary>
        public long DateTimeNow
        {
            get
            {
                // Local-time ticks in 100-nanosecond units, so each read gives a fresh value that
                // follows the machine's clock and time zone.
                return DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// Gets websit url And title map.
        /// </summary>
        public Dictionary<string, string> ResetWebapp
        {
            get { return mWebAppConfig; }
        }

        /// <summary>
        /// Gets backup configuration mConfigHeader.
        /// </summary>
        public Dictionary<string, string> ConfigHeader
        {
            get
            {
                // This is the same static instance for every BackupConfig, so a change made
                // through one reference is visible through all of them.
                return mConfigHeader;
            }
        }

        public string RealTimeAgentType
        {
            get
            {
                return mRealTimeAgentType;
            }
        }
    }
}
