/*
 * Reads SharePoint farm structure for selection lists: the default-zone URLs of the web
 * applications, the site collections of one web application, the webs inside one site collection,
 * and the visible fields across one web's lists. The methods chain by their outputs: a URL from
 * LoadWebApps feeds LoadSiteCollections, a site collection URL feeds LoadSites, and that URL plus
 * a name from LoadSites feeds LoadSiteColumns, which recognizes the ".(Root Site)" marker
 * LoadSites emits. Every loader except LoadSSP catches all exceptions and returns what it
 * collected so far, so a failure shows up as a short or empty list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server;
using Microsoft.Office.Server.Administration;
using Microsoft.Office.Server.Search;
using Microsoft.Office.Server.Search.Administration;

namespace E_Discovery_Tool
{
    class MapWorker
    {
        /// <summary>
        /// Reaches the non-public instance property SharedResourceProvider of the web application's
        /// ServerContext through reflection, then reads its public Name; nothing is caught here, so
        /// errors reach the caller.
        /// </summary>
        public string LoadSSP(SPWebApplication webApp)
        {
            ServerContext context = ServerContext.GetContext(webApp);
            PropertyInfo propertyInfo = context.GetType().GetProperty("SharedResourceProvider", BindingFlags.NonPublic | BindingFlags.Instance);
            object sharedResourceProvider = propertyInfo.GetValue(context, null);
            PropertyInfo nameProperty = sharedResourceProvider.GetType().GetProperty("Name", BindingFlags.Public | BindingFlags.Instance);
            // The "as" cast yields null rather than throwing if Name is not a string.
            return nameProperty.GetValue(sharedResourceProvider, null) as string;
        }

        public List<string> LoadWebApps()
        {
            List<string> webAppList = new List<string>();
            try
            {
                foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
                {
                    webAppList.Add(webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString());
                }
            }
            catch
            {
            }

            return webAppList;
        }

        public List<string> LoadSiteCollections(string webAppName)
        {
            List<string> siteList = new List<string>();
            try
            {
                // A malformed URL string makes the Uri constructor throw, which the catch turns
                // into an empty list.
                SPWebApplication webApp = SPWebApplication.Lookup(new Uri(webAppName));
                foreach (SPSite site in webApp.Sites)
                {
                    siteList.Add(site.Url);

                    // Each SPSite handed out by the collection is disposed once its URL has been
                    // read.
                    site.Dispose();
                }
            }
            catch
            {
            }

            return siteList;
        }

        public List<string> LoadSites(string siteUrl)
        {
            List<string> siteList = new List<string>();
            try
            {
                SPSite site = new SPSite(siteUrl);
                foreach (SPWeb web in site.AllWebs)
                {
                    if (web.IsRootWeb)
                    {
                        // The root web gets this fixed marker instead of an empty relative path;
                        // LoadSiteColumns checks for the same text.
                        siteList.Add(".(Root Site)");
                    }
                    else
                    {
                        siteList.Add(web.Url.Substring(siteUrl.Length + 1));
                    }

                    web.Dispose();
                }

                site.Dispose();
            }
            catch
            {
            }

            return siteList;
        }

        /// <summary>
        /// Builds a title-to-SPField map sorted by title, skipping hidden fields and fields whose
        /// title or internal name is null.
        /// </summary>
        public SortedList LoadSiteColumns(string siteUrl, string webName)
        {
            SortedList columnList = new SortedList();
            SPSite site = null;
            SPWeb oWebsite = null;

            try
            {
                site = new SPSite(siteUrl);
                if (webName == ".(Root Site)")
                {
                    oWebsite = site.RootWeb;
                }
                else {
                    oWebsite = site.OpenWeb(webName);
                }

                SPList oList;

                foreach (object o in oWebsite.Lists)
                {
                    oList = (SPList)o;

                    foreach (SPField field in oList.Fields)
                    {
                        if (!field.Hidden)
                        {
                            if (field.Title != null)
                            {
                                if (field.InternalName != null)
                                {
                                    // SortedList.Add throws on a duplicate key, so the first field
                                    // seen with a title wins; later lists' fields with the same
                                    // title are dropped.
                                    if (!columnList.ContainsKey(field.Title))
                                    {
                                        columnList.Add(field.Title, field);
                                    }
                                }
                            }
                        }
                    }
                }
                
            }
            catch
            {
            }
            finally
            {
                // Runs after success or a caught exception, releasing the web before its parent
                // site.
                if (oWebsite != null)
                {
                    oWebsite.Dispose();
                    oWebsite = null;
                }

                if (site != null)
                {
                    site.Dispose();
                    site = null;
                }
            }

            return columnList;
        }
    }
}
