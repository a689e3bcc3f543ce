/*
 * Carries the pieces used to locate an object: a web application URL, site- and web-relative
 * paths, and a database connection string, each behind a plain get/set property.
 */
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace IxveTor.SiteRefferrers
{
    public class UrlInfo
    {
        #region Private Fields
        /// <summary>
        /// All four fields start as null and stay null until set; no setter validates, trims or
        /// normalizes its value, so readers must handle null and any format.
        /// </summary>
        private string mWebAppUrl;
        private string mSiteRelativeUrl;
        private string mWebRelativeUrl;
        private string mDatabaseConnection;
        #endregion

        #region Properties
        public string WebAppUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mWebAppUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mWebAppUrl = value; }
        }

        public string SiteRelativeUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSiteRelativeUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mSiteRelativeUrl = value; }
        }

        public string WebRelativeUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mWebRelativeUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mWebRelativeUrl = value; }
        }

        public string DababaseConnection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mDatabaseConnection; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mDatabaseConnection = value; }
        }
        #endregion
    }
}

#pragma warning restore 1591
