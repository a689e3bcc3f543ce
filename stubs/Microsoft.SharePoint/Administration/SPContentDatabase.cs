// Stand-in for Microsoft.SharePoint.Administration.SPContentDatabase and SPContentDatabaseCollection: a
// content database of a web application, holding its site collections.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPContentDatabase : SPDatabase
    {
        internal int maximumSiteCount;
        internal SPWebApplication webApp;
        internal SPRemoteBlobStorageSettings rbs;
        internal readonly List<SPSite> sites = new List<SPSite>();

        public string Server
        {
            get { return server; }
        }

        public string Username
        {
            get { return username; }
        }

        public string Password
        {
            get { return password; }
        }

        public SPWebApplication WebApplication
        {
            get { return webApp; }
        }

        public int CurrentSiteCount
        {
            get { return sites.Count; }
        }

        public int MaximumSiteCount
        {
            get { return maximumSiteCount; }
        }

        public SPSiteCollection Sites
        {
            get { return new SPSiteCollection(webApp, () => sites); }
        }

        public SPRemoteBlobStorageSettings RemoteBlobStorageSettings
        {
            get { return rbs; }
        }

        internal static SPContentDatabase Load(XElement e, SPWebApplication webApp)
        {
            SPContentDatabase db = new SPContentDatabase().ReadBase<SPContentDatabase>(e);
            db.webApp = webApp;
            db.server = SPStandIn.Str(e, "server", Environment.MachineName);
            db.username = SPStandIn.Str(e, "username");
            db.password = SPStandIn.Str(e, "password");
            db.connectTimeout = int.Parse(SPStandIn.Str(e, "connectTimeout", "15"));
            db.maximumSiteCount = int.Parse(SPStandIn.Str(e, "maximumSiteCount", "15000"));
            db.rbs = SPRemoteBlobStorageSettings.Load(e.Element("RemoteBlobStorage"));
            db.sites.AddRange(e.Elements("Site").Select(s => SPSite.Load(s, db)));
            return db;
        }

        internal XElement Write()
        {
            return WriteBase("ContentDatabase", new XAttribute("server", server), SPStandIn.At("username", username),
                SPStandIn.At("password", password), new XAttribute("connectTimeout", connectTimeout), new XAttribute("maximumSiteCount", maximumSiteCount), rbs.Write(),
                sites.Select(s => s.Write()));
        }
    }

    public class SPContentDatabaseCollection : SPBaseCollection<SPContentDatabase>
    {
        internal SPContentDatabaseCollection(Func<IEnumerable<SPContentDatabase>> source) : base(source)
        {
        }
    }
}
