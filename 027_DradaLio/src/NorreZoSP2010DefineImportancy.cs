/*
 * Installs the importance solution through the base class and, when the package is to be deleted
 * on uninstall, first deactivates one fixed feature on every site collection in the farm. Before
 * deactivating, a site is checked to see that it has the feature and that a property named
 * "activated" reads "true". Deactivation goes through a reflective call to a static SharePoint
 * method for each site, and then the property is removed. Errors are logged and never thrown.
 */
using System;

using Microsoft.SharePoint;
using Ralmeno.Sms;
using Microsoft.SharePoint.Administration;

namespace DradaLio
{
    public class NorreZoSP2010DefineImportancy : AveSolutionBase
    {
        /// <summary>
        /// Id of the feature swept from every site on uninstall.
        /// </summary>
        private Guid mImportanceFeatureId = new Guid(@"D352A89F-1474-432b-AD72-BCE0CE635E17");     

        public NorreZoSP2010DefineImportancy(string name)
            : base(name)
        {
            // Base-class flag, set for both install and uninstall paths of this solution.
            this.mIsGloballyDeployed = true;
        }

        public override void Install(string filePath, string version)
        {
            base.Install(filePath, version);
        }

        public override void Uninstall(bool deleteSolution)
        {
            mLog.Info("NorreZoSP2010DefineImportancy : unInstall:" + deleteSolution);
            if (deleteSolution)
            {
                // Feature cleanup runs before the base uninstall, and only when the package itself
                // is being removed.
                RemoveAllFeature(mImportanceFeatureId);
            }
            base.Uninstall(deleteSolution);
        }

        public override void Upgrade(string filePath, string version)
        {
            base.Upgrade(filePath, version);
        }

        /// <summary>
        /// remove All Feature In Farm with mImportanceFeatureId.
        /// </summary>
        private void RemoveAllFeature(Guid featureId)
        {
            mLog.Info("start remove all importance feature in farm.");
            // A single try wraps both sweeps, so the first exception ends the whole sweep for
            // every remaining site.
            try
            {
                // Web applications of the central administration service are swept first, then
                // those of the content service.
                foreach (SPWebApplication webApp in SPWebService.AdministrationService.WebApplications)
                {
                    foreach (SPSite site in webApp.Sites)
                    {
                        if(IsInstallFeature(mImportanceFeatureId,site))
                        {
                            DeactiveFeature(mImportanceFeatureId, site);
                        }
                    }
                }

                foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
                {
                    foreach (SPSite site in webApp.Sites)
                    {
                        if (IsInstallFeature(mImportanceFeatureId, site))
                        {
                            DeactiveFeature(mImportanceFeatureId, site);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                mLog.Error("error in remove all importance feature:" + e.ToString());
            }
            mLog.Info("end remove all importance feature in farm.");
        }

        private bool IsInstallFeature(Guid featureId, SPSite site)
        {
            try
            {        
                SPFeature feature = site.Features[featureId];
                if (feature != null )
                {
                    // A feature counts as installed only when it is present on the site and its
                    // "activated" property holds the exact string "true".
                    if (feature.Properties["activated"] != null && feature.Properties["activated"].Value == "true")
                    {
                        return true;
                    } 
                }
            }
            catch (Exception e)
            {
                mLog.Error("error in check is install feature:" + e.ToString()); 
            }
            return false;
        }

        private void DeactiveFeature(Guid featureId, SPSite site)
        {
            if(SPFarm.Local == null)
            {
                mLog.Error(@"error in deactive importance feature : SPFarm.Local is null.");
                return;
            }
            try
            {
                SPFeatureDefinition featureDefinition = SPFarm.Local.FeatureDefinitions[featureId];
                // The reflective call takes the feature id, the farm-level definition looked up
                // above and the site URL.
                Invoker.CallStaticMethod(
                       typeof(SPFeature),
                       "ActivateDeactivateFeatureAtScope",
                       new Type[]{ typeof(bool), typeof(Guid),typeof(SPFeatureDefinition),typeof(string),typeof(bool) },
                       new object[] { false  ,
                       featureId ,
                       featureDefinition,
                       site.Url ,
                       false});

                SPFeature feature = site.Features[featureId];
                if (feature != null)
                {
                    // Clears the "activated" marker so that a later IsInstallFeature check on this
                    // site returns false.
                    if (feature.Properties["activated"] != null && feature.Properties["activated"].Value == "true")
                    {
                        feature.Properties.Remove("activated");
                        feature.Properties.Update();
                    }
                }
                // Disposes the SPSite handed over by the caller's enumeration once deactivation
                // and the property update are done.
                site.Dispose();
            }
            catch (Exception e)
            {
                mLog.Warn("error in deactive importance feature :" + e.ToString());
            }
        }

    }
}
