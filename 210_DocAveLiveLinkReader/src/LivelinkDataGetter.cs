/*
 * Holds the working state of a reading pass over Livelink content: position and temp file
 * numbering, the ReaderConfig and a folder list, the ids of the current task list, project and
 * workspace, the LLSession, a writer for error reports, best-bets settings taken from the
 * database, and the filter and compound document settings. Fields marked static belong to the
 * class rather than to any one getter, so a value set through one instance is seen by every other.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using System.IO;
using com.opentext.api;
using System.Collections;
using System.Xml;
using System.Data.SqlClient;
using System.Data;

using System.Security.Cryptography;

namespace DocAveLiveLinkReader
{
    class LiveLinkDataGetter
    {
        #region Properties
        #region Index
        private int mFileIndex;
        #endregion

        #region Utility
        public static EvtaBex mLog;
        private ReaderConfig mReaderConfig;
        // [SourceTreeLoader]
        public ArrayList mFolderArray;
        #endregion
        #region Temporary Varable
        #region TaskList.
        private string mCurrentTaskListId;
        #endregion
        #region Project
        private ArrayList mCurrentProjectId;
        #endregion
        #region Connection
        private string mWorkspaceId;
        private LLSession mLLsession;
        #endregion
        #region myworkspace judge
        public string isMyWorkspace;
        #endregion
        #region Exception
        private StreamWriter mErrorReport;
        #endregion

        #region LiveLinkDatabaseReader
        // LLDatabaseInfo.cs
        public static XmlElement mDatabaseInfoXe;
        /// <summary>
        /// Static, like the best-bets DataTable below: one value for the whole process and not one
        /// per getter.
        /// </summary>
        public static string mBestBetColumn;
        public static string mBestBetExpiryColumn;
        private Hashtable mListName;
        public static DataTable mBestBetsDataTable;
        #endregion
        #region Filter
        private bool mHasFilter;
        private Hashtable mFilterTable;
        private string[] mSizeFilter;
        /// <summary>
        /// Each entry is a string array, so the created and modified time filters can each hold
        /// several entries.
        /// </summary>
        private List<string[]> mCreatedTimeFilterList;
        private List<string[]> mModifiedTimeFilterList;
        #region Compound Node
        private int mCompoundReleaseNumber;
        private int mCompoundRevisionNumber;
        #endregion
        #endregion
        #region temp file
        /// <summary>
        /// Static int shared by all instances; it is 0 until assigned.
        /// </summary>
        public static int mTempFileNumber;
        #endregion
        #endregion
        #endregion
    }
}
