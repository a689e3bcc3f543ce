/*
 * Extends the solution installer for a package whose uninstall must also remove, from every web in
 * the farm's content web applications, an event receiver from a fixed assembly and a feature with
 * a fixed id. Install adds the package through the base class and then deploys it on this server.
 * When Uninstall deletes the package, it first walks the content databases with SQL to list site
 * and web ids. It opens each web through the object model, deletes the matching receiver and
 * deactivates the feature, and only then deletes the package. Errors are logged at each level of
 * the walk, so one failing database, site or web does not stop the rest.
 */
namespace DradaLio
{
    using System;
    using System.Collections;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using System.Data.SqlClient;

    public class NorreZoSP2010SiteBinPermanentDelete : AveSolutionBase
    {
        /// <summary>
        /// Hides the base logger; the static helpers in this class log through this field.
        /// </summary>
        protected static EvtaBex mLog = EvtaBex.GetInstance(typeof(AveSolutionBase));

        public NorreZoSP2010SiteBinPermanentDelete()
        { }

        public NorreZoSP2010SiteBinPermanentDelete(string solutionName) : base(solutionName)
        { }

        /// <summary>
        /// Deployment runs after base.Install returns, outside its elevated block. It runs even if
        /// adding failed, because both steps only log their errors.
        /// </summary>
        public override void Install(string filePath,string version)
        {
            base.Install(filePath,version);
            base.DeploySolution(true);
        }

        /// <summary>
        /// Works like the base uninstall, except that when deleteSolution is true the receivers and
        /// features are removed from all webs after retraction and before the package is deleted.
        /// </summary>
        public override void Uninstall(bool deleteSolution)
        {
            SPSecurity.CodeToRunElevated p = null;
            try
            {
                mLog.Info("Uninstalling solution, solution name is " + this.mSolutionName + "; Is Delete Solution: " + deleteSolution.ToString());
                if (p == null)
                {
                    p = new SPSecurity.CodeToRunElevated(() =>
                    {
                        this.RetractSolution(true);
                        if (deleteSolution)
                        {
                            this.DeleteSiteBinEnvetHandlerAndFeature();
                            this.DeleteSolution();
                        }
                    });
                }

                SPSecurity.RunWithElevatedPrivileges(p);
            }
            catch (Exception e)
            {
                mLog.Error("Error happened while Uninstalling solution:" + this.mSolutionName + ". Exception: " + e.ToString());
            }
        }
        
        /// <summary>
        /// Delete SiteBin Envet Handler And Feature From All Web Applications
        /// </summary>
        public void DeleteSiteBinEnvetHandlerAndFeature()
        {
            // Calls the per-application cleanup once for each alternate URL that is outside the
            // Default zone or whose zone has IIS settings, so an application with several such
            // URLs is processed several times. needDeleteFeature is true, so the feature is
            // deactivated.
            SPWebService service = SPWebService.ContentService;
            string WebUrl;
            foreach (SPWebApplication webApp in service.WebApplications)
            {
                foreach (SPAlternateUrl alteUrl in webApp.AlternateUrls)
                {
                    if (alteUrl.UrlZone != SPUrlZone.Default || webApp.IisSettings.ContainsKey(alteUrl.UrlZone))
                    {
                        WebUrl = "Permanently delete sites feature applied failed.";
                        DeleteEventHandleAndFeature(webApp, WebUrl, true);
                    }
                }
            }
        }

        /// <summary>
        /// Processes one web application, opening a SQL connection to each content database to read
        /// site ids and then the web ids of each site. Each web first has its matching event
        /// receiver deleted, then gets the feature deactivated or activated depending on
        /// needDeleteFeature. Nested try blocks limit a failure to one database, site or web.
        /// siteUrl and webUrl hold the last URL seen so the log can name the failing object,
        /// falling back to the Default zone response URL.
        /// </summary>
        private static void DeleteEventHandleAndFeature(SPWebApplication webApp, string errorInFeature, bool needDeleteFeature)
        {
            Guid defitionId = Guid.Empty;

            string siteUrl = string.Empty;
            
            string webUrl = string.Empty;

            string errorTitle = string.Empty;
            try
            {
                foreach (SPContentDatabase db in webApp.ContentDatabases)
                {
                    try
                    {
                        using (SqlConnection connection = new SqlConnection())
                        {
                            connection.ConnectionString = db.DatabaseConnectionString;
                            connection.Open();
                            using (SqlCommand sqlCommand = new SqlCommand())
                            {
                                ArrayList siteIDList = new ArrayList();
                                ArrayList webIDList = new ArrayList();
                                sqlCommand.Connection = connection;
                                siteIDList.Clear();
                                // All site ids are read into a list first, because the connection
                                // cannot carry a second open reader. The web-id query below reuses
                                // this command only after that reader is closed.
                                NorreZoSP2010SiteBinPermanentDelete.SQLSitesIDListSetting(sqlCommand, siteIDList);
                                foreach (Guid tempSiteId in siteIDList)
                                {
                                    try
                                    {
                                        using (SPSite site = new SPSite(tempSiteId))
                                        {
                                            siteUrl = site.Url;
                                            webIDList.Clear();
                                            NorreZoSP2010SiteBinPermanentDelete.SQLWebsIdListSetting(sqlCommand, tempSiteId, webIDList);
                                            foreach (Guid tempWebId in webIDList)
                                            {
                                                // Each web is disposed after it is processed, since
                                                // SPWeb holds unmanaged resources.
                                                using (SPWeb tempWeb = site.AllWebs[tempWebId])
                                                {
                                                    try
                                                    {
                                                        webUrl = tempWeb.Url;
                                                        if (GetEventHandleStatus(tempWeb, out defitionId))
                                                        {
                                                            try
                                                            {
                                                                // A failed receiver deletion is logged, and the
                                                                // feature step for the same web still runs.
                                                                tempWeb.EventReceivers[defitionId].Delete();
                                                            }
                                                            catch (System.Exception e)
                                                            {
                                                                mLog.Warn(string.Format("An error occurred while deleting Event handle to web: {0} ,Reason: {1}", errorTitle, e.ToString()));
                                                            }
                                                        }

                                                        webUrl = tempWeb.Url;
                                                        if (needDeleteFeature)
                                                        {
                                                            NorreZoSP2010SiteBinPermanentDelete.DeactivateFeature(tempWeb);
                                                        }
                                                        else
                                                        {
                                                            NorreZoSP2010SiteBinPermanentDelete.ActivateFeature(tempWeb);
                                                        }
                                                    }
                                                    catch (System.Exception ex)
                                                    {
                                                        errorTitle = string.IsNullOrEmpty(webUrl) ? webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString() : webUrl;
                                                        mLog.Warn(string.Format("An error occurred while deleting event handle to web: {0} ,Reason: {1}",
                                                            errorTitle, ex.ToString()));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        errorTitle = string.IsNullOrEmpty(siteUrl) ? webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString() : siteUrl;
                                        mLog.Warn(string.Format("An error occurred while deleting event handle to site: {0} ,Reason: {1}",
                                            errorTitle, ex.ToString()));
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        errorTitle = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString() + "$" + db.DisplayName;
                        mLog.Warn(string.Format("An error occurred while deleting event handle to web application content database: {0} ,Reason: {1}",
                            errorTitle, ex.ToString()));
                    }
                }
            }
            catch (System.Exception ex)
            {
                mLog.Error(string.Format("An error occurred while deleting event handle to WebApp: {0} ,Reason: {1}",
                    webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString(), ex.ToString()));
            }
            
        }

        /// <summary>
        /// Adds the fixed feature to the web without force when it is not already active. Failures
        /// are logged and rethrown, so the per-web handler records them.
        /// </summary>
        private static void ActivateFeature(SPWeb web)
        {
            try
            {
                Guid gTemp = new Guid("b2e92f11-7f65-41d1-acec-ba051b418bdf");
                if (web.Features[gTemp] == null)
                {
                    web.Features.Add(gTemp, false);
                }

            }
            catch (Exception ex)
            {
                mLog.Debug("Can't add feature,Reason : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Removes the fixed feature from the web with force when it is active. Failures are logged
        /// and rethrown.
        /// </summary>
        private static void DeactivateFeature(SPWeb web)
        {
            try
            {
                Guid gTemp = new Guid("b2e92f11-7f65-41d1-acec-ba051b418bdf");
                if (web.Features[gTemp] != null)
                {
                    web.Features.Remove(gTemp, true);
                }
            }
            catch (Exception ex)
            {
                mLog.Debug("Can't remove feature,Reason: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Returns the id of the first event receiver on the web whose Assembly equals a fixed full
        /// assembly name. When none matches, it returns false and sets the id to Guid.Empty.
        /// </summary>
        private static bool GetEventHandleStatus(SPWeb web, out Guid defitionId)
        {
            //Recylce Bin WebEvent Handle 
            foreach (SPEventReceiverDefinition evtHandle in web.EventReceivers)
            {
                if (evtHandle.Assembly.Equals("NorreZo.SP2010.SiteBin.RecycleBin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fffb45e56dd478e3"))
                {
                    defitionId = evtHandle.Id;
                    return true;
                }
            }

            defitionId = Guid.Empty;
            return false;
        }

        /// <summary>
        /// Reads every Id from the Sites table of the connected content database into siteIDList,
        /// skipping duplicates. If the query fails, the list keeps whatever was read before the
        /// failure and the error is logged.
        /// </summary>
        private static void SQLSitesIDListSetting(SqlCommand sqlCommand, ArrayList siteIDList)
        {
            try
            {
                string strSelect = "select Id from Sites";

                sqlCommand.CommandText = strSelect;
                sqlCommand.Parameters.Clear();
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            Guid tempSiteId = dr.GetGuid(0);
                            if (!siteIDList.Contains(tempSiteId))
                            {
                                siteIDList.Add(tempSiteId);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                mLog.Warn(string.Format("Error occour when get the siteId collection of all sites : {0}", ex.ToString()));
            }
        }

        private static void SQLWebsIdListSetting(SqlCommand sqlCommand, Guid siteId, ArrayList webIdList)
        {
            try
            {
                string strSelect = "select Id from Webs where SiteId=@siteId";

                sqlCommand.Parameters.Clear();
                sqlCommand.Parameters.AddWithValue("@siteId", siteId);
                sqlCommand.CommandText = strSelect;
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            Guid tempWebId = dr.GetGuid(0);
                            if (!webIdList.Contains(tempWebId))
                            {
                                webIdList.Add(tempWebId);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                mLog.Warn(string.Format("Error occour when get the web id collection site id is:{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// These upgrade overrides only forward to the base class.
        /// </summary>
        public override void Upgrade(string filePath, string version)
        {
            base.Upgrade(filePath, version);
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
