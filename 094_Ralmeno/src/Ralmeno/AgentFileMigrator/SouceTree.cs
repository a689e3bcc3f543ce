using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.IO;
using Ralmeno.Common;
using FileMigratorCommon;
using Ralmeno.AgentFileMigrator;


namespace Ralmeno.AgentFileMigrator
{
    /// <summary>
    /// Base state shared by every source tree kind. Fields are public so derived trees and callers
    /// read and write them directly.
    /// </summary>
    public class SouceTree
    {
        public StreamReader mSrcReader = null;
        public string currentNodeStr; //读取的单行字符串
        /// <summary>
        /// Static and shared by all source trees, including the Stellent, Vignette and Excel ones.
        /// </summary>
        public static EvtaBex mLog = EvtaBex.GetLogger("SourceNode");
        public List<string> dirCollections = new List<string>();
        public List<string> desDirCollections = new List<string>();
        /// <summary>
        /// Null until a caller assigns it, so check before use.
        /// </summary>
        public Setting mSetting = null;
        public string mDestUrl;

        #region Specical character filtering
        public string case4FolderPath = string.Empty;
        public string case4DestFolderPath = string.Empty;
        public string case4Security;
        public string case4FolderName = string.Empty;
        public string case3FolderName = string.Empty;
        public bool needRecursionCase4Folder = false;
        /// <summary>
        /// Created empty for each tree instance, never shared between trees.
        /// </summary>
        public Hashtable escString = new Hashtable();
        #endregion

        /// <summary>
        /// A long so that large total sizes do not overflow an int.
        /// </summary>
        public long mMigratorTotalSize = 0;
        public int mDestUrlRootLength = 0;
        public bool isFinishAnalyze = false;
        public string mSourceTreePath = string.Empty;
        public string mGlobalFolderSecurity;
        public string mGlobalFileSecurity;
        public IJobStatusControl timeSetting;

        public bool mSpecialCase4Folder = false;

        /// <summary>
        /// These filter tables and lists are null until assigned.
        /// </summary>
        public Hashtable mIncludeFolderFilterTable;
        public Hashtable mNotIncludeFolderFilterTable;
        public string[] mSizeFilter;
        public DateTime mLastFinishWorkTime;
        public Hashtable mNotIncludeFilterTable;
        public Hashtable mIncludeFilterTable;
        public List<string[]> mCreatedTimeFilterList;
        public List<string[]> mModifiedTimeFilterList;

        public string mLongestName;
        public string mReadyNameLength;
        public bool mIsSelectAll;
        public string mTempPath = string.Empty;
        public FMReport mFMReport;
    }
}
