/*
 * Retracts and removes the end-user item restore solution and reinstalls its feature around
 * upgrades. Uninstall runs with elevated privileges: a local retraction, then, when deletion is
 * asked for, feature removal and deletion of the package. Retraction targets the web applications
 * the package is deployed to, or, when there are none, every content web application. Each
 * targeted web application gets the property named below set to "false", and the change is saved.
 */
using System;
using System.Collections.ObjectModel;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace DradaLio
{
    public class NorreZoSP2010EndUserRestoreRestore : AveSolutionBase
    {
        /// <summary>
        /// Property key written to "false" on each web application that retraction targets.
        /// </summary>
        private static readonly string mInstalledAttr = @"InstalledEndUserItemRestore";

        public NorreZoSP2010EndUserRestoreRestore()
            : base()
        {

        }

        public NorreZoSP2010EndUserRestoreRestore(string solutionName)
            : base(solutionName)
        {

        }

        public override void Uninstall(bool deleteSolution)
        {
            SPSecurity.CodeToRunElevated elevated = null;
            try
            {
                mLog.Info("Uninstalling solution, solution name is " + mSolutionName + "; Is Delete Solution: " + deleteSolution.ToString());               
                if (elevated == null)
                {
                    // The delegate keeps the order: retract locally, then uninstall the feature,
                    // then delete the package.
                    elevated = delegate
                    {
                        RetractSolutionEndUserRestore(true);
                        if (deleteSolution)
                        {
                            UninstallEndUserRestoreFeature();
                            DeleteSolution();
                        }
                    };
                }

                SPSecurity.RunWithElevatedPrivileges(elevated);
            }
            catch (Exception e)
            {
                mLog.Error("Error happened while Uninstalling solution:" + mSolutionName + ". Exception: " + e.ToString());
            }
        }

        protected void RetractSolutionEndUserRestore(bool isLocal)
        {
            try
            {
                CheckSolution();
                mLog.Info("Retract Solution: " + mSolution.Name);

                // mDeployedWebApp is replaced only when the deployed list is not null; otherwise
                // it keeps whatever value it had before.
                if (mSolution.DeployedWebApplications != null)
                {
                    mDeployedWebApp = new Collection<SPWebApplication>();
                    foreach (SPWebApplication webApp in mSolution.DeployedWebApplications)
                    {
                        mDeployedWebApp.Add(webApp);
                        DeleteInstalledAttr(webApp);
                    }
                }
                if (isLocal)
                {
                    // When the package is deployed nowhere, the fallback list covers all content
                    // web applications and also marks each of them "false".
                    if (mDeployedWebApp != null && mDeployedWebApp.Count > 0)
                    {
                        mSolution.RetractLocal(mDeployedWebApp);
                    }
                    else
                    {
                        mSolution.RetractLocal(GetAllWebContentUrls());
                    }
                }
                else
                {
                    if (mDeployedWebApp != null && mDeployedWebApp.Count > 0)
                        mSolution.Retract(DateTime.Now, mDeployedWebApp);
                    else
                        mSolution.Retract(DateTime.Now, GetAllWebContentUrls());
                }
            }
            catch (Exception e)
            {
                mLog.Warn("Can't retract the solution, solution name: " + (mSolutionName == null ? @"NULL" : mSolutionName) + ". Exception: " + e.ToString());
            }
        }

        protected Collection<SPWebApplication> GetAllWebContentUrls()
        {
            Collection<SPWebApplication> webApps = new Collection<SPWebApplication>();
            foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
            {
                webApps.Add(webApp);
                DeleteInstalledAttr(webApp);
            }
            return webApps;
        }

        protected void DeleteInstalledAttr(SPWebApplication webApp)
        {
            // The property is overwritten if present and added if absent, so either way it ends up
            // "false".
            if (webApp.Properties.ContainsKey(mInstalledAttr))
            {
                webApp.Properties[mInstalledAttr] = @"false";
            }
            else
            {
                webApp.Properties.Add(mInstalledAttr, @"false");
            }
            try
            {
                // A failed save is only logged with the app's default-zone URL; the property
                // change then is made only in memory.
                webApp.Update();
            }
            catch (Exception e)
            {
                mLog.Warn(@"An error occured while updating, the web application is : " + webApp.GetResponseUri(SPUrlZone.Default)+ "\nthe reason is : " + e.ToString());
            }
        }

        protected void UninstallEndUserRestoreFeature()
        {
            // Same relative feature manifest path as the install below, so install and removal act
            // on the same feature.
            string path = @"EndUserRestoreFeatures\feature.xml";
            UninstallFeature(path);
        }

        protected void InstallEndUserRestoreFeature()
        {
            string path = @"EndUserRestoreFeatures\feature.xml";
            InstallFeature(path);
        }

        public override void Upgrade(string filePath, string version)
        {
            // The feature is removed before the package upgrade and installed again after it.
            UninstallEndUserRestoreFeature();
            base.Upgrade(filePath, version);
            InstallEndUserRestoreFeature();
        }

        public override void UpgradeBegin()
        {
            base.UpgradeBegin();
        }

        public override void UpgradeEnd()
        {
            base.UpgradeEnd();
        }

        public override void Upgrading(string filePath)
        {
            base.Upgrading(filePath);
        }
    }
}
