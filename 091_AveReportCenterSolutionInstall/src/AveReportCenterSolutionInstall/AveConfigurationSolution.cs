using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace AveReportCenterSolutionInstall
{
    /// <summary>
    /// Records the Report Center's configuration in the farm's property bag, where the Report
    /// Center reads it: the report database and whether the IIS logs are read.
    /// </summary>
    public class AveConfigurationSolution
    {
        protected static EvtaBex mLog = EvtaBex.Instance;
        public const string DATASOURCE_KEY = "AveReportCenterDataSource";
        public const string IIS_KEY = "AveReportCenterConfigureIIS";

        private AveDataAccess mDataAccess;
        private bool mNoConfigureIIS;

        public AveConfigurationSolution(bool noConfigureIIS)
            : this(null, noConfigureIIS)
        {
        }

        public AveConfigurationSolution(AveDataAccess dataAccess, bool noConfigureIIS)
        {
            mDataAccess = dataAccess;
            mNoConfigureIIS = noConfigureIIS;
        }

        /// <summary>
        /// A given report database must answer before it is recorded; a failed connection throws.
        /// </summary>
        public void DoInstall()
        {
            SPFarm farm = SPFarm.Local;
            if (mDataAccess != null && !AveSolutionHelper.IsUpgrade)
            {
                mLog.Info("Connect to the report database on " + mDataAccess.DataSource, null);
                using (SqlConnection conn = new SqlConnection(mDataAccess.ConnectionString))
                {
                    conn.Open();
                }
                farm.Properties[DATASOURCE_KEY] = mDataAccess.DataSource;
            }
            farm.Properties[IIS_KEY] = (!mNoConfigureIIS).ToString();
            farm.Update();
            mLog.Info("The Report Center configuration is saved.", null);
        }
    }
}
