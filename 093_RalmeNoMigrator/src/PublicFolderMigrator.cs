/*
 * Carries the state of one public-folder migration run. It holds the WebDAV client, SharePoint
 * importer, property mapper and message converter it works through. It also keeps progress
 * counters, collections of folders, URLs, renames and finished work, and settings for resuming and
 * incremental runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Ralmeno.Common;
using System.Security.Cryptography.X509Certificates;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace RalmeNo.Migrator
{
    public class PublicFolderMigrator
    {
        private WebDAVCall m_WebDAVCall;
        private SharePointImporter m_SPImporter;
        private PropertyMapper m_PropMapper;
        private DocAveConverterProxy m_MsgConverter;
        private EvtaBex mLog;
        private bool m_ConvertEmlToMsg;
        private string m_sTargetListType;
        private String m_tempFolder;
        private PFJobResult jobResult;
        private int totalFolderCount = 0;
        private int finishedCount = 0;
        private string jobPath;
        private string parentPath;
        private string path;
        /// <summary>
        /// These collections are created inline, so they start empty rather than null; lastTempFile
        /// and completeFile are not, and start null.
        /// </summary>
        public List<FolderList> listInfo = new List<FolderList>();
        public List<string> urlInfo = new List<string>();
        /// <summary>
        /// The path-keyed SortedLists order keys with CaseInsensetiveCompare instead of the default
        /// comparer. SortedList throws when adding a key that this comparer treats as equal to an
        /// existing one.
        /// </summary>
        public SortedList<string, List<string>> duplicateFolderInList = new SortedList<string, List<string>>(
            new CaseInsensetiveCompare());
        public List<NameCast> fatherUrl = new List<NameCast>();
        public SortedList<string, List<string>> processedRelativePath = new SortedList<string, List<string>>(
            new CaseInsensetiveCompare());
        public StreamWriter completeFile;
        public List<string> finishFolder = new List<string>();
        public List<string> finishLink = new List<string>();
        public string planName = "";
        public string jobName = "";
        public string client;
        public bool isResume = false;
        public string incrementalStamp = "";
        public bool isIncremental = false;
        public bool reportModel;
        public int itemCount = 0;
        public int folderCount = 0;
        /// <summary>
        /// totalSize and migratedSize are 64-bit, unlike the int item and folder counters.
        /// </summary>
        public long totalSize = 0;
        private bool flag = false;
        public long migratedSize = 0;
        public string incrementalStartTime;
        
        private JobConfigInfo mJobConfigInfo;

        private GlobalConfiguration mGlobalConfig = null;
        public int mFilteredOutCount = 0;
        public int mSkippedCount = 0;
        private List<string> lastTempFile;
    }
}
