using System;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.SharePoint.Administration;

namespace AveReportCenterSolutionInstall
{
    /// <summary>
    /// Adds the Report Center package (reportcenter\AveReportCenter.wsp under the working folder)
    /// to the farm's solution store and deploys it to every content web application and Central
    /// Administration, or retracts and removes it.
    /// </summary>
    public class AveReportSolutionDeploy : AveSolutionBase
    {
        /// <summary>
        /// Set by /UPGRADE and /WFDEPLOY: an installed package is replaced.
        /// </summary>
        public static bool UpgradeFlag = false;

        private bool mForceInstall;

        public AveReportSolutionDeploy(bool forceInstall)
        {
            mForceInstall = forceInstall;
            mSolutionName = "AveReportCenter.wsp";
            upgradeFilePath = Path.GetFullPath("reportcenter\\" + mSolutionName);
            mDepoyToCA = true;
        }

        /// <summary>
        /// An installed package is kept unless the install is forced or an upgrade.
        /// </summary>
        public void DeploySolution(int version)
        {
            SPFarm farm = SPFarm.Local;
            mSolution = farm.Solutions[mSolutionName];
            if (mSolution != null)
            {
                if (!mForceInstall && !UpgradeFlag)
                {
                    mLog.Info("The solution " + mSolutionName + " is already installed.", null);
                    return;
                }
                RemoveSolution();
            }
            mLog.Info("Add the solution " + upgradeFilePath + ", version " + version, null);
            mSolution = farm.Solutions.Add(upgradeFilePath);
            mDeployedWebApp = GetWebApplications();
            mSolution.Deploy(DateTime.Now, true, mDeployedWebApp, true);
            mLog.Info("The solution " + mSolutionName + " is deployed to " + mDeployedWebApp.Count + " web applications.", null);
        }

        public void Uninstall()
        {
            mSolution = SPFarm.Local.Solutions[mSolutionName];
            if (mSolution == null)
            {
                mLog.Info("The solution " + mSolutionName + " is not installed.", null);
                return;
            }
            RemoveSolution();
            mLog.Info("The solution " + mSolutionName + " is removed.", null);
        }

        /// <summary>
        /// A deployed package is retracted first, since the store refuses to delete it.
        /// </summary>
        private void RemoveSolution()
        {
            if (mSolution.Deployed)
            {
                mSolution.Retract(DateTime.Now, mSolution.DeployedWebApplications);
            }
            mSolution.Delete();
            mSolution = null;
        }

        private Collection<SPWebApplication> GetWebApplications()
        {
            Collection<SPWebApplication> result = new Collection<SPWebApplication>();
            foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
            {
                result.Add(webApp);
            }
            if (mDepoyToCA && SPAdministrationWebApplication.Local != null)
            {
                result.Add(SPAdministrationWebApplication.Local);
            }
            return result;
        }
    }
}
