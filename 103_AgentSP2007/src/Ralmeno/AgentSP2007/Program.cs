using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Numbering starts at 1, so a zero or default value matches no member, and Exist/NotExist
    /// pairs sit next to each other.
    /// </summary>
    enum AveSPPruneResult
    {
        SiteExist = 1, SiteNotExist, WebExist, WebNotExist, ListExist, ListNotExist,
        ItemExist, ItemNotExist, ItemVerExist, ItemVerNotExist, AttachmentExist,
        AttachmentNotExist, DocumentExist, DocumentNotExist, DocumentVerExist, DocumentVerNotExist
    }
    class AveSPitemInfo
    {
        private string mPath;
    }
    public partial class AveSqlConnection : IDisposable
    {
        private static EvtaBex mLog = new EvtaBex();
        //
        // Summary:
        //     Returns the SQL Server Connection object we created to make Query
        //
        // Returns:
        //     The SQL Server Connection object
        public SqlConnection mConn;
        //
        // Summary:
        //     Returns the SQL Server Command object we created to perform SQL commands to
        //     the database
        //
        // Returns:
        //     The SQL Server Command object for performing SQL commands to the database
        public SqlCommand mCmd;
        //
        // Summary:
        //     Returns the SqlDataReader object that will let us read the data from the SQL
        //     Server Database
        //
        // Returns:
        //     The SqlDataReader object for reading the data stored in the SQL Server Database
        public SqlDataReader mDataReader;
        int CommandTimeOut = 900;
        private string mConnectionString;

        public void Dispose()
        {
            if (mDataReader != null)
                mDataReader.Dispose();
            if (mCmd != null)
                mCmd.Dispose();
            if (mConn != null)
                mConn.Dispose();
        }
    }

    class ArchivePruneMain
    {
        #region Real time
        private const string REAL_TIME_HEADER = "RalmenoBlob";
        private static EvtaBex mLog = new EvtaBex();
        /// <summary>
        /// Being static, these hold a single site, web, list, folder and item for the whole
        /// process, so each new target replaces the previous one.
        /// </summary>
        private static SPSite mSite;
        private static Guid mSiteId;
        private static SPWeb mWeb;
        private static SPList mList;
        private static SPFolder mFolder;
        private static SPItem mCurrentItem;
        private static SPFile mCurrentFile;
        private static SPListItem mListItem;
        private static readonly string RALMENOSTUB = ".avestub";
        /// <summary>
        /// This differs from the suffix above only by the '~' after the dot.
        /// </summary>
        private static readonly string RALMENOSTUB_BEFORE = ".~avestub";
        private static readonly int TimeOut = 600;
        private static readonly int ReconnectionTimes = 300;
        private static string mSiteUrl;
        private static string mWebUrl;
        private static string mListName;
        private static string mFolderUrl;
        private static AveSqlConnection mAveConn;
        private static string LogFilePath;
        #endregion

        #region Constructor for Archive Prune
        private static ArrayList listFilter;

        /// <summary>
        /// This is created up front, so it is never null before a job is read, whereas listFilter
        /// and the stub collections below start as null.
        /// </summary>
        private static ArrayList siteUrl = new ArrayList();
        private static XmlNodeList nodeList;
        private static XmlElement agentInfo;

        private static XmlElement mDBPath;
        private static string mJobType;

        private static string mMediaHost;
        private static int mMediaPort;
        private static int mMediaControlPort;
        private static string mAgentHost;
        private static string mAgentFullHost;
        private static string mAgentPort;
        private static string mAgentType;
        private static string mRootDir;
        private static string mWorkingDir;
        private static AveNetwork mAveNetWork = new AveNetwork();
        private static List<Guid> mStubFileGuidCollection;
        private static List<string> mExtensionStubDocID;
        private static SPWebService globalAdmin;
        #endregion

        /// <summary>
        /// The buffer is 4 bytes plus 16 for a Guid, which is 20 bytes.
        /// </summary>
        private static byte[] m_buff = new byte[4 + Marshal.SizeOf(typeof(Guid))];
    }
}
