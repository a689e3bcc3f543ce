/*
 * Holds the state for replacing URLs inside stored documents: SQL connection, reader, command and
 * transaction, a file stream with a binary reader, SharePoint handles down to one list, Word and
 * Excel interop application objects, file name fields for Word, Excel and text files, counters for
 * files seen, changed and failed, and the ReplaceUrl and ReplaceUrlForArea helpers with the
 * reporting delegates.
 */
using System.Data.SqlClient;
using System.IO;

using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;


namespace RalmeNo.RelpaceUrl2010
{
    class ReplaceFilesUrl
    {
        #region Variables
        private SqlConnection mFileSqlConnection = null;
        private SqlDataReader mFileDataReader = null;
        private SqlCommand mFileSqlCommand = null;

        private FileStream mFStream;
        private BinaryReader mBReader;

        /// <summary>
        /// A SqlTransaction is bound to the connection that began it, so any command run on
        /// mFileSqlConnection while it is open must have this transaction assigned.
        /// </summary>
        private SqlTransaction mTrans = null;

        private SPWebApplication mFileWebApp = null;
        private SPSite mFileSite = null;
        private SPWeb mFileWeb = null;
        private SPList mFileList = null;

        /// <summary>
        /// Office interop applications are out-of-process COM servers that keep running until Quit
        /// is called, so these objects must be shut down when the work ends.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application xApp = null;
        private Microsoft.Office.Interop.Word.Application wp = null;

        private int mFilesCount, mChangedFilesCount, mFailedFilesCount;

        private string mWordFileName;
        private string mExcelFileName;
        private string mTxtFileName;
        private string mTempFilePath;

        private int mIntSetBlock;
        private long mDataTime;

        private int mProgressCount;

        private int mIdCount;
        private double mProgressLengthFiles;

        private string mSubsiteDirname;
        private string mTempUrl;

        private bool mIsReplaceItemsChecked;
        private bool mIsReplaceWebpartChecked;
        private bool mIsReplaceArticlePageChecked;
        private int mReplaceFileType;
        
        private int mCheckType;

        private bool mIsTestRun;
        private int mCurrentFileCount;

        private bool mForArea;

        private static System.Diagnostics.EventLog mLog;

        private PercentProgressDelegate mPercentProgress;
        private WriteReportDelegate mWriteReport;
        private WriteErrorReportDelegate mWriteErrorReport;

        private ReplaceUrl mReplaceUrl;
        private ReplaceUrlForArea mReplaceUrlForArea;
        #endregion
    }
}
