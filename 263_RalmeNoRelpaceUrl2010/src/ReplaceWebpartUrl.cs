/*
 * Holds the state for replacing URLs in web part pages: SQL connection, command, reader and data
 * adapter with a DataSet, SharePoint handles down to one list, counters for pages seen, changed
 * and failed, option flags, and the ReplaceUrl and ReplaceUrlForArea helpers with the three
 * reporting delegates.
 */
using System.Data;
using System.Data.SqlClient;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Administration;

namespace RalmeNo.RelpaceUrl2010
{
	class ReplaceWebpartUrl
	{
        #region Variables
        private SqlConnection mWebpartSqlConnection = null;

        private SqlCommand mWebpartSqlCommand = null;
        private SqlDataReader mWebpartDataReader = null;
        /// <summary>
        /// A SqlDataAdapter fills mDataSet with a disconnected copy of query results, unlike
        /// mWebpartDataReader, which reads forward only while the connection stays open.
        /// </summary>
        private SqlDataAdapter mWebpartDataAdapter = null;

        private SPWebApplication mWebpartWebApp = null;
        private SPSite mWebpartSite = null;
        private SPWeb mWebpartWeb = null;
        private SPList mWebpartList = null;

        private DataSet mDataSet;

        private ReplaceUrl mReplaceUrl;
        private ReplaceUrlForArea mReplaceUrlForArea;
        
        private double mProgressLengthWebpart;
        private int mWebpartPageCount;
        private int mChangedPageCount;
        private int mFailedWebpartPageCount;

        private bool mIsReplaceItemsChecked;
        private bool mIsReplaceArticlePageChecked;
        private int mIsReplaceFileType;

        private int mProgressCount;

        private int mCurrentPageId;

        private int mCheckType;

        private bool mIsTestRun;

        private bool mForArea;

        private PercentProgressDelegate mPercentProgress;
        private WriteErrorReportDelegate mWriteErrorReport;
        private WriteReportDelegate mWriteReport;

        private static System.Diagnostics.EventLog mLog;

        #endregion
    }
}
