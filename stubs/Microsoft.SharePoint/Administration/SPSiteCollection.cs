// Stand-in for Microsoft.SharePoint.Administration.SPSiteCollection: the site collections of a web
// application or content database. Restore reads a site backup (a Site element as in the farm XML).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPSiteCollection : SPBaseCollection<SPSite>
    {
        private readonly SPWebApplication mWebApp;

        internal SPSiteCollection(SPWebApplication webApp, Func<IEnumerable<SPSite>> source) : base(source)
        {
            mWebApp = webApp;
        }

        public void Restore(string strSiteUrl, string strFilename, bool bOverwrite)
        {
            string url = strSiteUrl.TrimEnd('/');
            SPSite old = mWebApp.databases.SelectMany(d => d.sites).FirstOrDefault(s => string.Equals(s.url, url, StringComparison.OrdinalIgnoreCase));
            if (old != null && !bOverwrite)
                throw new InvalidOperationException("Another site already exists at " + strSiteUrl + ".");
            XElement backup = XDocument.Load(strFilename).Root;
            SPContentDatabase db = old != null ? old.db : mWebApp.databases.OrderBy(d => d.sites.Count).First();
            if (old != null)
                db.sites.Remove(old);
            SPSite site = SPSite.Load(backup, db);
            site.url = url;
            db.sites.Add(site);
            SPStandIn.Save();
        }
    }
}
