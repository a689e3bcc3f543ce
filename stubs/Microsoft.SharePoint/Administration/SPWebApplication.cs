// Stand-in for Microsoft.SharePoint.Administration.SPWebApplication and SPWebApplicationCollection: a web
// application of the farm with its URL, IIS settings, content databases and property bag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPWebApplication : SPPersistedObject
    {
        internal Uri url;
        internal readonly List<SPContentDatabase> databases = new List<SPContentDatabase>();
        private readonly Dictionary<SPUrlZone, SPIisSettings> mIisSettings = new Dictionary<SPUrlZone, SPIisSettings>();

        /// <summary>The web application serving the scheme, host and port of the URI, or null.</summary>
        public static SPWebApplication Lookup(Uri requestUri)
        {
            SPFarm farm = SPFarm.Local;
            if (farm == null)
                return null;
            return farm.content.webApps.Concat(farm.admin.webApps).FirstOrDefault(a => Uri.Compare(a.url, requestUri,
                UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>The IIS application pool the web application runs in (the applicationPoolUser attribute names its account).</summary>
        public SPApplicationPool ApplicationPool { get; internal set; }

        public SPAlternateUrlCollection AlternateUrls
        {
            get { return new SPAlternateUrlCollection(this); }
        }

        public Uri GetResponseUri(SPUrlZone zone)
        {
            SPAlternateUrl alternateUrl = AlternateUrls.GetResponseUrl(zone);
            return alternateUrl == null ? null : alternateUrl.Uri;
        }

        public SPContentDatabaseCollection ContentDatabases
        {
            get { return new SPContentDatabaseCollection(() => databases); }
        }

        public SPSiteCollection Sites
        {
            get { return new SPSiteCollection(this, () => databases.SelectMany(d => d.sites)); }
        }

        public Dictionary<SPUrlZone, SPIisSettings> IisSettings
        {
            get { return mIisSettings; }
        }

        internal static SPWebApplication Load(XElement e, bool administration)
        {
            SPWebApplication app = administration ? new SPAdministrationWebApplication() : new SPWebApplication();
            app.ReadBase<SPWebApplication>(e);
            app.url = new Uri(SPStandIn.Str(e, "url"));
            app.ApplicationPool = new SPApplicationPool { Username = SPStandIn.Str(e, "applicationPoolUser", "") };
            foreach (XElement iis in e.Elements("IisSettings"))
                app.mIisSettings[(SPUrlZone)Enum.Parse(typeof(SPUrlZone), SPStandIn.Str(iis, "zone", "Default"), true)] = SPIisSettings.Load(iis);
            app.databases.AddRange(e.Elements("ContentDatabase").Select(d => SPContentDatabase.Load(d, app)));
            return app;
        }

        internal XElement Write()
        {
            return WriteBase(this is SPAdministrationWebApplication ? "AdministrationWebApplication" : "WebApplication",
                new XAttribute("url", url), SPStandIn.At("applicationPoolUser", ApplicationPool == null || ApplicationPool.Username == "" ? null : ApplicationPool.Username), mIisSettings.Select(p => p.Value.Write(p.Key)), databases.Select(d => d.Write()));
        }
    }

    public class SPWebApplicationCollection : SPBaseCollection<SPWebApplication>
    {
        internal SPWebApplicationCollection(Func<IEnumerable<SPWebApplication>> source) : base(source)
        {
        }
    }
}
