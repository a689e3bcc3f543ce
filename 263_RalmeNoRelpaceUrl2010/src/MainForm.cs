/*
 * Declares the state of the main form: SharePoint handles for the web application, site and web,
 * SQL connection, command and reader objects, two stream writers, counters, option flags, one
 * reference to each replacer class and the three report and progress delegates. The event handlers
 * and background worker wired in the designer part are instance methods of this class, so a value
 * one of them writes here stays visible to the others.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.IO;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace RalmeNo.RelpaceUrl2010
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static, so one event log reference is shared by every MainForm instance instead of one
        /// per form.
        /// </summary>
        private static System.Diagnostics.EventLog mLog;

        #region Variables
        SPWebApplication mWebApp = null;
        SPSite mSite = null;

        const int SQL_NVARCHAR_NUM = 64;
        const int SQL_NTEXT_NUM = 32; 

        private SqlConnection mSqlConnection = null;
        private SqlCommand mSqlCommand = null;
        private SqlDataReader mDataReader = null;

        /// <summary>
        /// Two separate writers, so normal report lines and error lines can go to different
        /// streams.
        /// </summary>
        private StreamWriter mSWriter = null;
        private StreamWriter mSWriterError = null;

        /// <summary>
        /// Untyped Hashtable: keys and values are object, so readers must cast them.
        /// </summary>
        private Hashtable mTempPairsFromConfig;
        private int mRecordCount;
        private int mItemCount;
        private int mReplaceCount;
        private int mFailedCount;

        private string mFindUrl;
        private string mReplaceWithUrl;
        private bool mIsRelative;
        private bool mIsIgnore;
        private bool mIsReplaced;
        public string mTempFilePath;

        private int mReplaceFileType;

        public double mProgressLength;
        public int mProgressCount;

        SPWeb mWeb;
        string mLookInUrl;
        int mLookInUrlType;
        /// <summary>
        /// Starts at 0 before any item has been handled.
        /// </summary>
        int mCurrentItemID = 0;

        private bool mIsReplaceWebpartChecked;
        private bool mIsReplaceItemsChecked;
        private bool mIsReplaceArticlePageChecked;
        private int mCheckType;
        string mItemTempUrl;
        private bool mIsTestRun = false;

        private bool mHasWord = false;
        private bool mHasExcel = false;
        private string mErrorFilePath;

        private System.ComponentModel.BackgroundWorker bw;
        private string mMappingFile;
        private bool mForArea = false;
        private string mOption;
        private int mRs = 0;
        private string mInputUrl;
        private bool IsJustLoadMapping = false;
        int mMappingCount;

        /// <summary>
        /// ReplaceWebpartUrl, ReplaceArticlePageUrl and ReplaceFilesUrl each hold their own
        /// ReplaceUrl and ReplaceUrlForArea fields as well.
        /// </summary>
        ReplaceWebpartUrl mReplaceWebpartUrl;
        ReplaceArticlePageUrl mReplaceArticlePageUrl;
        ReplaceFilesUrl mReplaceOfficeFiles;
        ReplaceUrl mReplaceUrl;
        ReplaceUrlForArea mReplaceUrlForArea;
        
        /// <summary>
        /// Fields of the three delegate types declared in WriteReportDelegate.cs; the replacer
        /// classes declare fields of the same types, so one handler method can be assigned to all
        /// of them.
        /// </summary>
        private PercentProgressDelegate percentProgressFiles;
        private WriteReportDelegate writeReport;
        private WriteErrorReportDelegate writeErrorReport;

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so code filling these must check for the key
        /// first or use the indexer.
        /// </summary>
        Dictionary<Guid, object> mListCollection;

        Dictionary<string, object> mItemCollection;
        Dictionary<string, string> mFieldCollection;

        Dictionary<Guid, Object> mWebIdSet;
        private Dictionary<string, string> mPairsForItem;
        #endregion
    }
}
