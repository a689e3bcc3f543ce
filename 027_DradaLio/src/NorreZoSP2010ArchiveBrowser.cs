/*
 * Installs, upgrades and removes a SharePoint solution together with its ribbon feature, defined
 * in ArchiveBrowserFeatures\Feature.xml, adding feature steps around the base class's solution
 * steps. The feature is removed before upgrade or uninstall and added after install or upgrade.
 * Feature failures are logged at Info with only the stack trace and never stop the solution step.
 */
using System;
using System.Web.UI.WebControls;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;

namespace DradaLio
{
    public class NorreZoSP2010ArchiveBrowser : AveSolutionBase
    {
        #region Private & Protect Members
        /// <summary>
        /// Logs under the base type's name, not this class's.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetInstance(typeof(AveSolutionBase));
        #endregion
        #region Constructor
        public NorreZoSP2010ArchiveBrowser()
        {
        }

        public NorreZoSP2010ArchiveBrowser(string solutionName)
            : base(solutionName)
        {
        }
        #endregion

        #region override
        public override void Install(string filePath, string version)
        {
            base.Install(filePath, version);

            DeploySolution(true);

            InstallRibbonFeature();
        }

        public override void Upgrade(string filePath, string version)
        {
            // The feature comes off before base.Upgrade and goes back on after it returns. An
            // exception from base.Upgrade propagates and skips the reinstall.
            UninstallRibbonFeature();

            base.Upgrade(filePath, version);

            InstallRibbonFeature();
        }

        public override void Uninstall(bool deleteSolution)
        {
            UninstallRibbonFeature();

            // An exception here propagates to the caller, but the feature has already been removed
            // by then.
            base.Uninstall(deleteSolution);
        }
        #endregion

        #region Internal Action
        public void InstallRibbonFeature()
        {
            try
            {
                InstallFeature(@"ArchiveBrowserFeatures\Feature.xml");
            }
            catch (Exception ex)
            {
                mLog.Info("InstallRibbonFeature error:" + ex.StackTrace.ToString());
            }
        }

        public void UninstallRibbonFeature()
        {
            try
            {
                UninstallFeature(@"ArchiveBrowserFeatures\Feature.xml");
            }
            catch (Exception ex)
            {
                mLog.Info("UninstallRibbonFeature error:" + ex.StackTrace.ToString());
            }
        }
        #endregion
    }
}
