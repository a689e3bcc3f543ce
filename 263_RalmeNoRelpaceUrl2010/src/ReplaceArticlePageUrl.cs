/*
 * Holds the state for replacing URLs in page items: SharePoint handles from the web application
 * down to a single list, a SQL connection and command, option flags, page and result counters, the
 * ReplaceUrl and ReplaceUrlForArea helpers and the three reporting delegates.
 */
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Workflow;

namespace RalmeNo.RelpaceUrl2010
{
	class ReplaceArticlePageUrl
	{
        #region Variables
        SPWebApplication mWebApp = null;
        SPSite mSite = null;
        SPWeb mWeb = null;
        SPList mList = null;

        private SqlConnection mAPSqlConnection = null;
        private SqlCommand mAPSqlCommand = null;

        private bool mIsReplaceItemsChecked;
        private bool mIsReplaceWebpartChecked;

        private int mReplaceFileType;
        /// <summary>
        /// A double, so the progress step per page can hold a fraction.
        /// </summary>
        private double mProgressLengthAP;
        private int mAPPageCount, mProgressCount;
        private int mCheckType;
        private int mCurrentPageCount;
        private bool mIsTestRun;
        private int mChangedItemCount;
        private int mFailedItemCount;
        
        private string mSubSiteDirName;
        private bool mForArea;
        
        ReplaceUrl mReplaceUrl;
        ReplaceUrlForArea mReplaceUrlForArea;

        /// <summary>
        /// Static, so one event log reference is shared by every instance of this class.
        /// </summary>
        private static System.Diagnostics.EventLog mLog;
        private PercentProgressDelegate mPercentProgress;
        private WriteReportDelegate mWriteReport;
        private WriteErrorReportDelegate mWriteErrorReport;
        #endregion
    }
}
