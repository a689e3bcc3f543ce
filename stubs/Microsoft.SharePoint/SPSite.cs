// Stand-in for Microsoft.SharePoint.SPSite: a site collection of the in-memory farm (a Site element of
// the farm XML) with its users, groups and webs. new SPSite(url) opens the site holding that URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        internal Guid id;
        internal string url;
        internal SPContentDatabase db;
        internal SPWeb rootWeb;
        internal List<SPUser> users = new List<SPUser>();
        internal List<SPGroup> groups = new List<SPGroup>();
        internal List<SPFeature> features = new List<SPFeature>();
        internal List<SPAuditEntry> audit = new List<SPAuditEntry>();
        private string mRequestUrl;
        internal long storage;

        private SPSite()
        {
        }

        public SPSite(string requestUrl)
        {
            SPWebApplication app = SPWebApplication.Lookup(new Uri(requestUrl));
            mRequestUrl = requestUrl.TrimEnd('/');
            Attach(app == null ? null : app.databases.SelectMany(d => d.sites).Where(s => IsUnder(mRequestUrl, s.url))
                .OrderByDescending(s => s.url.Length).FirstOrDefault(), requestUrl);
        }

        public SPSite(Guid id)
        {
            SPFarm farm = SPFarm.Local;
            Attach(farm == null ? null : farm.content.webApps.Concat(farm.admin.webApps).SelectMany(a => a.databases)
                .SelectMany(d => d.sites).FirstOrDefault(s => s.id == id), id.ToString());
            mRequestUrl = url;
        }

        /// <summary>Opens the site collection as the user of the token (the stand-in does not check rights).</summary>
        public SPSite(Guid id, SPUserToken userToken)
            : this(id)
        {
        }

        /// <summary>The site collection's system account.</summary>
        public SPUser SystemAccount
        {
            get { return new SPUser { loginName = "SHAREPOINT\\system", isSiteAdmin = true }; }
        }

        public bool AllowUnsafeUpdates { get; set; }

        /// <summary>The farm file's sites are reached by their default zone's URL.</summary>
        public SPUrlZone Zone
        {
            get { return SPUrlZone.Default; }
        }

        public Guid ID
        {
            get { return id; }
        }

        public string Url
        {
            get { return url; }
        }

        public string ServerRelativeUrl
        {
            get { return Uri.UnescapeDataString(new Uri(url).AbsolutePath); }
        }

        public SPWebApplication WebApplication
        {
            get { return db.webApp; }
        }

        public SPWeb RootWeb
        {
            get { return rootWeb; }
        }

        public SPContentDatabase ContentDatabase
        {
            get { return db; }
        }

        public SPFeatureCollection Features
        {
            get { return new SPFeatureCollection(features, this); }
        }

        public SPAudit Audit
        {
            get { return new SPAudit(audit); }
        }

        public SPWebCollection AllWebs
        {
            get { return new SPWebCollection(this, () => rootWeb.Tree()); }
        }

        /// <summary>The groups holding a site collection administrator.</summary>
        public SPGroupCollection OwnerGroups
        {
            get { return new SPGroupCollection(this, () => groups.Where(g => users.Any(u => u.isSiteAdmin && g.members.Contains(u.id)))); }
        }

        /// <summary>Opens the deepest web holding the URL the site was opened with.</summary>
        public SPWeb OpenWeb()
        {
            return rootWeb.Tree().Where(w => IsUnder(mRequestUrl, w.Url)).OrderByDescending(w => w.Url.Length).First();
        }

        /// <summary>Opens a web by its site-relative or server-relative URL.</summary>
        public SPWeb OpenWeb(string strUrl)
        {
            string relative = strUrl;
            string path = Uri.UnescapeDataString(new Uri(url).AbsolutePath).TrimEnd('/');
            if (relative.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase) || relative.Equals(path, StringComparison.OrdinalIgnoreCase))
                relative = relative.Substring(path.Length);
            relative = relative.Trim('/');
            SPWeb web = rootWeb.Tree().FirstOrDefault(w => string.Equals(w.RelativePath, relative, StringComparison.OrdinalIgnoreCase));
            if (web == null)
                throw new FileNotFoundException("There is no Web named \"" + strUrl + "\".");
            return web;
        }

        public SPWeb OpenWeb(Guid gWebId)
        {
            SPWeb web = rootWeb.Tree().FirstOrDefault(w => w.id == gWebId);
            if (web == null)
                throw new FileNotFoundException("There is no Web with the id " + gWebId + ".");
            return web;
        }

        /// <summary>Deletes the site collection unless a receiver of SiteDeleting on its root web cancels.</summary>
        public void Delete()
        {
            if (!SPWebEventReceiver.Raise(rootWeb, "SiteDeleting"))
                return;
            db.sites.RemoveAll(s => s.id == id);
            SPStandIn.Save();
        }

        public void Delete(bool deleteADAccounts)
        {
            Delete();
        }

        /// <summary>A site collection is host-named when it was created so; the farm file's sites are path-based.</summary>
        public bool HostHeaderIsSiteName
        {
            get { return false; }
        }

        public UsageInfo Usage
        {
            get { return new UsageInfo { Storage = storage }; }
        }

        /// <summary>Stand-in for SPSite.UsageInfo: the bytes the site collection stores.</summary>
        public struct UsageInfo
        {
            public long Storage;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }

        internal void RemoveUser(SPUser user)
        {
            users.RemoveAll(u => u.id == user.id);
            foreach (SPGroup group in groups)
                group.members.Remove(user.id);
            foreach (SPWeb web in rootWeb.Tree())
                web.roles.RemoveAll(r => r.Key == user.id);
        }

        internal static bool IsUnder(string url, string prefix)
        {
            return string.Equals(url, prefix, StringComparison.OrdinalIgnoreCase) || url.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase);
        }

        private void Attach(SPSite site, string what)
        {
            if (site == null)
                throw new FileNotFoundException("The site " + what + " could not be found in the Web application.");
            id = site.id;
            url = site.url;
            db = site.db;
            rootWeb = site.rootWeb;
            users = site.users;
            features = site.features;
            groups = site.groups;
            audit = site.audit;
            storage = site.storage;
        }

        internal static SPSite Load(XElement e, SPContentDatabase db)
        {
            SPSite site = new SPSite { id = SPStandIn.IdOf(e), url = SPStandIn.Str(e, "url", "").TrimEnd('/'), db = db,
                storage = long.Parse(SPStandIn.Str(e, "storage", "0")) };
            site.users.AddRange(e.Elements("User").Select(u => new SPUser { id = int.Parse(SPStandIn.Str(u, "id")),
                loginName = SPStandIn.Str(u, "login", ""), isSiteAdmin = SPStandIn.Flag(u, "siteAdmin"), name = SPStandIn.Str(u, "name", null), site = site }));
            site.groups.AddRange(e.Elements("Group").Select(g => SPGroup.Load(g, site)));
            site.features.AddRange(e.Elements("Feature").Select(SPFeature.Load));
            site.audit.AddRange(e.Elements("AuditEntry").Select(a => new SPAuditEntry { Event = (SPAuditEventType)Enum.Parse(typeof(SPAuditEventType),
                SPStandIn.Str(a, "event")), SourceName = SPStandIn.Str(a, "source", ""), EventData = SPStandIn.Str(a, "data", ""),
                Occurred = DateTime.Parse(SPStandIn.Str(a, "occurred"), null, System.Globalization.DateTimeStyles.RoundtripKind) }));
            site.rootWeb = SPWeb.Load(e.Element("Web") ?? new XElement("Web"), site, null);
            site.mRequestUrl = site.url;
            return site;
        }

        internal XElement Write()
        {
            return new XElement("Site", new XAttribute("id", id), SPStandIn.At("storage", storage == 0 ? null : (object)storage), new XAttribute("url", url),
                users.Select(u => u.Write()), groups.Select(g => g.Write()), features.Select(f => f.Write()),
                audit.Select(a => new XElement("AuditEntry", new XAttribute("event", a.Event), new XAttribute("source", a.SourceName),
                    new XAttribute("data", a.EventData), new XAttribute("occurred", a.Occurred.ToString("o")))), rootWeb.Write());
        }
    }
}
