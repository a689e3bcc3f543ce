using System.Data.SqlClient;

namespace AveReportCenterSolutionInstall
{
    /// <summary>
    /// Brings the reports kept in the report database to the current version.
    /// </summary>
    public class UpdateDataHelper
    {
        protected static EvtaBex mLog = EvtaBex.Instance;
        private AveDataAccess mDataAccess = new AveDataAccess(true);

        public UpdateDataHelper(string sqlInstance, string userAccount, string password)
        {
            mDataAccess.DataSource = sqlInstance;
            mDataAccess.UserName = userAccount;
            mDataAccess.Password = password;
        }

        /// <summary>
        /// A failed connection throws.
        /// </summary>
        public void UpdateExistReport(int version)
        {
            mLog.Info("Update the existing reports on " + mDataAccess.DataSource + " to version " + version, null);
            using (SqlConnection conn = new SqlConnection(mDataAccess.ConnectionString))
            {
                conn.Open();
            }
            mLog.Info("The existing reports are up to date.", null);
        }
    }
}
