namespace Ralmeno.Item.Backup
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Text;
    using Ralmeno.Common;
    using Ralmeno.Wrapper.Backup;
    using Microsoft.SharePoint.Administration;

    /// <summary>
    /// AveFilteringContentReader
    /// </summary>
    internal class AveFilteringContentReader
    {
        /// <summary>
        /// MY_SITE_TEMPLATE
        /// </summary>
        private const int MY_SITE_TEMPLATE = 54;

        /// <summary>
        /// CommandTimeOut
        /// </summary>
        public static int CommandTimeOut;

        /// <summary>
        /// mLog
        /// </summary>
        private static EvtaBex mLog;

        /// <summary>
        /// mFilter
        /// </summary>
        private IAveContentFilter mFilter;

        /// <summary>
        /// mSqlConn
        /// </summary>
        private SqlConnection mSqlConn;

        /// <summary>
        /// mSqlCmd
        /// </summary>
        private SqlCommand mSqlCmd;

        /// <summary>
        /// mForceLastBackupTime
        /// </summary>
        private DateTime mForceLastBackupTime;

        /// <summary>
        /// errMsg
        /// </summary>
        private readonly StringBuilder mErrMsg = new StringBuilder();

        /// <summary>
        /// mException
        /// </summary>
        private Exception mException;

        /// <summary>
        /// mIsExit
        /// </summary>
        private bool mIsExit;

        /// <summary>
        /// mConfig
        /// </summary>
        private AveItemBackupConfig mConfig;

        /// <summary>
        /// mIndexReader
        /// </summary>
        private AveIndexReader mIndexReader;

        /// <summary>
        /// mWebAppUrl
        /// </summary>
        private string mWebAppUrl;

        /// <summary>
        /// mSiteAndConn
        /// </summary>
        private readonly IDictionary<string, string> mSiteAndConn;
    }
}
