using System;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace AveReportCenterSolutionInstall
{
    /// <summary>
    /// The report database the Report Center writes to, and the account the install runs under.
    /// </summary>
    public class AveDataAccess
    {
        protected static EvtaBex mLog = EvtaBex.Instance;

        /// <summary>
        /// True when the report database is reached with a SQL Server login, false for Windows
        /// authentication.
        /// </summary>
        public static bool AuthenticationMode = false;

        private bool mLogLevelInfo;
        private string mDataSource = "";
        private string mUserName = "";
        private string mPassword = "";

        public AveDataAccess(bool loglevelinfo)
        {
            mLogLevelInfo = loglevelinfo;
        }

        public string DataSource
        {
            get { return mDataSource; }
            set { mDataSource = value; }
        }

        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }

        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        /// <summary>
        /// With no user name the current Windows account is used.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = mDataSource;
                if (mUserName == "")
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.UserID = mUserName;
                    builder.Password = mPassword;
                }
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// The install writes to the farm's configuration, so the current account must reach the
        /// local farm. Throws when it cannot.
        /// </summary>
        public void CheckUserAccess()
        {
            if (!mLogLevelInfo)
            {
                mLog.Info("Check the access of " + Environment.UserName + " to the farm.", null);
            }
            if (SPFarm.Local == null)
            {
                throw new Exception("The current user can not access the SharePoint farm.");
            }
        }
    }
}
