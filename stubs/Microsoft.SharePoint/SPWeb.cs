// Stand-in for Microsoft.SharePoint.SPWeb: a web of a site collection (a Web element of the farm XML)
// with its subwebs, lists, properties, role assignments, features and event receivers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint
{
    public class SPWeb : IDisposable
    {
        internal Guid id;
        internal string name;
        internal SPSite site;
        internal SPWeb parent;
        internal readonly List<SPWeb> webs = new List<SPWeb>();
        internal readonly List<SPList> lists = new List<SPList>();
        internal readonly List<KeyValuePair<int, string>> roles = new List<KeyValuePair<int, string>>();
        internal readonly List<SPFeature> features = new List<SPFeature>();
        internal readonly List<SPEventReceiverDefinition> receivers = new List<SPEventReceiverDefinition>();
        private readonly SPPropertyBag mProperties = new SPPropertyBag();

        public Guid ID
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>The name of the site definition the web was made from (e.g. "STS").</summary>
        public string WebTemplate { get; internal set; }

        /// <summary>The number of that site definition (1 for "STS", 53 for "BLANKINTERNET").</summary>
        public int WebTemplateId { get; internal set; }

        /// <summary>The locale id of the web's language (1033 English).</summary>
        public uint Language { get; internal set; }

        /// <summary>The configuration of that site definition the web was made from.</summary>
        public short Configuration { get; internal set; }

        public string Url
        {
            get { return RelativePath.Length == 0 ? site.url : site.url + "/" + RelativePath; }
        }

        public string ServerRelativeUrl
        {
            get { string path = Uri.UnescapeDataString(new Uri(Url).AbsolutePath); return path.Length > 1 ? path.TrimEnd('/') : path; }
        }

        public bool IsRootWeb
        {
            get { return parent == null; }
        }

        public SPSite Site
        {
            get { return site; }
        }

        public SPPropertyBag Properties
        {
            get { return mProperties; }
        }

        public SPWebCollection Webs
        {
            get { return new SPWebCollection(site, () => webs); }
        }

        public SPListCollection Lists
        {
            get { return new SPListCollection(this); }
        }

        public SPGroupCollection Groups
        {
            get { return SiteGroups; }
        }

        public SPGroupCollection SiteGroups
        {
            get { return new SPGroupCollection(site, () => site.groups); }
        }

        public SPUserCollection SiteUsers
        {
            get { return new SPUserCollection(() => site.users, site.RemoveUser); }
        }

        public SPRoleAssignmentCollection RoleAssignments
        {
            get { return new SPRoleAssignmentCollection(this); }
        }

        public SPFeatureCollection Features
        {
            get { return new SPFeatureCollection(this); }
        }

        public SPWeb ParentWeb
        {
            get { return parent; }
        }

        public SPAudit Audit
        {
            get { return site.Audit; }
        }

        private Navigation.SPNavigation mNavigation;

        /// <summary>The web's navigation, kept in memory (not in the farm file).</summary>
        public Navigation.SPNavigation Navigation
        {
            get { return mNavigation ?? (mNavigation = new Navigation.SPNavigation()); }
        }

        public SPEventReceiverDefinitionCollection EventReceivers
        {
            get { return new SPEventReceiverDefinitionCollection(() => receivers); }
        }

        private SPUser mCurrentUser;

        /// <summary>
        /// The user of the request being served: the one the host (or a test) sets, else the site user the
        /// request is signed in as; null without one.
        /// </summary>
        public SPUser CurrentUser
        {
            get
            {
                if (mCurrentUser != null)
                    return mCurrentUser;
                System.Web.HttpContext http = System.Web.HttpContext.Current;
                string login = http == null || http.User == null ? null : http.User.Identity.Name;
                return login == null ? null : site.users.FirstOrDefault(u => string.Equals(u.loginName, login, StringComparison.OrdinalIgnoreCase));
            }
            set { mCurrentUser = value; }
        }

        public bool AllowUnsafeUpdates { get; set; }

        // The host checks the request's form digest; the stand-in has no request to check.
        public bool ValidateFormDigest()
        {
            return true;
        }

        public bool DoesUserHavePermissions(SPBasePermissions permissionMask)
        {
            SPUser user = CurrentUser;
            return permissionMask == SPBasePermissions.EmptyMask || (user != null && user.IsSiteAdmin);
        }

        /// <summary>The web's permission levels: the stand-in keeps none.</summary>
        public SPRoleDefinitionCollection RoleDefinitions
        {
            get { return new SPRoleDefinitionCollection(() => new SPRoleDefinition[0]); }
        }

        /// <summary>The document templates a new library may use: the blank document only.</summary>
        public SPDocTemplateCollection DocTemplates
        {
            get { return new SPDocTemplateCollection(); }
        }

        /// <summary>A URL (server relative, or relative to the web) as relative to the web, without slashes at its ends.</summary>
        private string InWeb(string url)
        {
            url = url.Trim('/');
            string web = ServerRelativeUrl.Trim('/');
            return web.Length > 0 && url.StartsWith(web + "/", StringComparison.OrdinalIgnoreCase) ? url.Substring(web.Length + 1) : url;
        }

        /// <summary>The list whose URL (server relative, or relative to the web) is given.</summary>
        public SPList GetList(string strUrl)
        {
            string url = InWeb(strUrl);
            SPList list = lists.FirstOrDefault(l => url.Equals(l.url, StringComparison.OrdinalIgnoreCase) || url.StartsWith(l.url + "/", StringComparison.OrdinalIgnoreCase)
                || url.Equals(l.title, StringComparison.OrdinalIgnoreCase));
            if (list == null)
                throw new System.IO.FileNotFoundException("The list " + strUrl + " does not exist in " + Url + ".");
            return list;
        }

        /// <summary>
        /// The folder at a URL (server relative, or relative to the web). A folder that is not there
        /// comes back with Exists false, as SharePoint's does.
        /// </summary>
        public SPFolder GetFolder(string strUrl)
        {
            string url = InWeb(strUrl);
            foreach (SPList list in lists)
            {
                if (url.Equals(list.url, StringComparison.OrdinalIgnoreCase))
                    return list.RootFolder;
                if (url.StartsWith(list.url + "/", StringComparison.OrdinalIgnoreCase))
                {
                    string path = url.Substring(list.url.Length + 1);
                    return list.GetFolderByPath(path) ?? new SPFolder(list, path, new SPListItem());
                }
            }
            SPList none = new SPList { id = Guid.Empty, url = url, web = this };
            return new SPFolder(none, "", new SPListItem());
        }

        public SPFolder GetFolder(Guid uniqueId)
        {
            foreach (SPList list in lists)
            {
                if (list.rootFolderId == uniqueId)
                    return list.RootFolder;
                SPListItem item = list.items.FirstOrDefault(i => i.id == uniqueId && i.IsFolder);
                if (item != null)
                    return item.Folder;
            }
            throw new System.IO.FileNotFoundException("The folder " + uniqueId + " does not exist in " + Url + ".");
        }

        /// <summary>
        /// The file at a URL (absolute, server relative, or relative to the web). A file that is not
        /// there comes back with Exists false, as SharePoint's does.
        /// </summary>
        public SPFile GetFile(string strUrl)
        {
            string url = strUrl;
            if (url.StartsWith(Url, StringComparison.OrdinalIgnoreCase))
                url = url.Substring(Url.Length);
            url = InWeb(url);
            SPList list = lists.FirstOrDefault(l => url.StartsWith(l.url + "/", StringComparison.OrdinalIgnoreCase))
                ?? new SPList { id = Guid.Empty, url = "", web = this };
            string path = list.url.Length == 0 ? url : url.Substring(list.url.Length + 1);
            string dir = path.Contains("/") ? path.Substring(0, path.LastIndexOf('/')) : "";
            string leaf = path.Substring(path.LastIndexOf('/') + 1);
            SPListItem item = list.items.FirstOrDefault(i => !i.IsFolder && string.Equals(i.DirRef, dir, StringComparison.OrdinalIgnoreCase)
                && string.Equals(i.Name, leaf, StringComparison.OrdinalIgnoreCase));
            if (item == null)
            {
                item = new SPListItem { list = list };
                item["FileLeafRef"] = leaf;
                item["FileDirRef"] = dir;
            }
            return item.File;
        }

        /// <summary>The file of the library item with the given id.</summary>
        public SPFile GetFile(Guid uniqueId)
        {
            SPListItem item = lists.SelectMany(l => l.items).FirstOrDefault(i => i.id == uniqueId && i.File != null);
            if (item == null)
                throw new System.IO.FileNotFoundException("The file " + uniqueId + " does not exist in " + Url + ".");
            return item.File;
        }

        public void Update()
        {
            SPStandIn.Save();
        }

        /// <summary>Deletes a subweb that has no subwebs of its own, unless a receiver of WebDeleting cancels.</summary>
        public void Delete()
        {
            if (parent == null || webs.Count > 0)
                throw new InvalidOperationException("Error deleting Web site \"" + Url + "\".");
            if (!SPWebEventReceiver.Raise(this, "WebDeleting") || !parent.webs.Contains(this))
                return;
            parent.webs.Remove(this);
            SPStandIn.Save();
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }

        internal string RelativePath
        {
            get { return parent == null ? "" : parent.parent == null ? name : parent.RelativePath + "/" + name; }
        }

        /// <summary>This web and all webs below it, parents first.</summary>
        internal IEnumerable<SPWeb> Tree()
        {
            return new[] { this }.Concat(webs.SelectMany(w => w.Tree()));
        }

        internal static SPWeb Load(XElement e, SPSite site, SPWeb parent)
        {
            SPWeb web = new SPWeb { id = SPStandIn.IdOf(e), name = SPStandIn.Str(e, "name", ""), site = site, parent = parent,
                Title = SPStandIn.Str(e, "title", ""), Description = SPStandIn.Str(e, "description", ""),
                WebTemplate = SPStandIn.Str(e, "template", "STS"), Configuration = short.Parse(SPStandIn.Str(e, "configuration", "0")),
                WebTemplateId = int.Parse(SPStandIn.Str(e, "templateId", "1")), Language = uint.Parse(SPStandIn.Str(e, "language", "1033")) };
            foreach (XElement p in e.Elements("Property"))
                web.mProperties[SPStandIn.Str(p, "name")] = SPStandIn.Str(p, "value");
            web.roles.AddRange(e.Elements("RoleAssignment").Select(r => new KeyValuePair<int, string>(
                int.Parse(SPStandIn.Str(r, "member")), SPStandIn.Str(r, "mask", "9223372036854775807"))));
            web.features.AddRange(e.Elements("Feature").Select(SPFeature.Load));
            web.receivers.AddRange(e.Elements("EventReceiver").Select(r => new SPEventReceiverDefinition { id = SPStandIn.IdOf(r),
                assembly = SPStandIn.Str(r, "assembly", ""), className = SPStandIn.Str(r, "class", ""), type = SPStandIn.Str(r, "type", ""), web = web }));
            web.lists.AddRange(e.Elements("List").Select(l => SPList.Load(l, web)));
            web.webs.AddRange(e.Elements("Web").Select(w => Load(w, site, web)));
            return web;
        }

        internal XElement Write()
        {
            return new XElement("Web", SPStandIn.At("name", parent == null ? null : name), new XAttribute("id", id),
                new XAttribute("title", Title ?? ""), new XAttribute("description", Description ?? ""),
                new XAttribute("template", WebTemplate), new XAttribute("configuration", Configuration),
                SPStandIn.At("templateId", WebTemplateId == 1 ? null : (object)WebTemplateId), SPStandIn.At("language", Language == 1033 ? null : (object)Language),
                SPStandIn.PropertiesOf(mProperties),
                roles.Select(r => new XElement("RoleAssignment", new XAttribute("member", r.Key), new XAttribute("mask", r.Value))),
                features.Select(f => f.Write()),
                receivers.Select(r => new XElement("EventReceiver", new XAttribute("id", r.id), new XAttribute("assembly", r.assembly),
                    SPStandIn.At("class", r.className == "" ? null : r.className), SPStandIn.At("type", r.type == "" ? null : r.type))),
                lists.Select(l => l.Write()), webs.Select(w => w.Write()));
        }
    }
}
