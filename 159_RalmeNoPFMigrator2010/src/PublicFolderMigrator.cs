/*
 * Holds the state of one migration run. This covers the helpers for WebDAV and web-service calls,
 * the SharePoint importer, the property mapper and the message converter. It also keeps job
 * counters and sizes, resume and incremental settings, and lists and sorted tables of folder
 * paths, URLs, links and renamed names.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using System.IO;
using Microsoft.SharePoint;
using System.Collections;
using System.Web.Services.Protocols;
using System.Data.SqlClient;


namespace RalmeNo.PFMigrator2010
{
    public class PublicFolderMigrator
    {
        private WebDAVCall m_WebDAVCall = null;
        public WebServiceCall mWebServiceCall = null;
        private SharePointImporter m_SPImporter = null;
        private PropertyMapper m_PropMapper = null;
        private DocAveConverterProxy m_MsgConverter = null;
        private EvtaBex mLog;
        private bool m_ConvertEmlToMsg;
        private string m_sTargetListType;
        private string m_tempFolder;

        private PFJobResult jobResult = null ;
        /// <summary>
        /// Both folder counters start at zero.
        /// </summary>
        private int totalFolderCount = 0 ;
        private int finishedCount = 0;
        private string jobPath;
        private string parentPath;
        private string path;
        public List<FolderList> listInfo;
        public List<string> urlInfo;
        /// <summary>
        /// SortedList keeps its entries ordered by key and throws if Add is given a key that is
        /// already present.
        /// </summary>
        public SortedList<string, List<string>> duplicateFolderInList;
        public List<NameCast> fatherUrl;
        public SortedList<string, List<string>> processedRelativePath;
        /// <summary>
        /// A StreamWriter buffers text and holds a file handle, so it must be flushed or closed for
        /// the written data to reach the file.
        /// </summary>
        public StreamWriter completeFile;
        public List<string> finishFolder;
        public List<string> finishLink;
        public string planName;
        public string jobName;
        public string client;
        public bool isResume;
        public bool isUseWebServcie;
        public string incrementalStamp;
        public bool isIncremental;
        public bool reportModel;
        public int itemCount;
        public int folderCount;
        /// <summary>
        /// Sizes are long, so byte totals beyond int's limit of 2,147,483,647 still fit.
        /// </summary>
        public long totalSize;
        private bool flag;
        public long migratedSize;
        public string incrementalStartTime;
        private JobConfigInfo mJobConfigInfo;
        private GlobalConfiguration mGlobalConfig;
        private List<string> lastTempFile;
        /// <summary>
        /// Both counts start at zero and are public, so code outside the class can read them.
        /// </summary>
        public int mFilteredOutCount = 0;
        public int mSkippedCount = 0;
    }
}
