// Stand-in for Microsoft.SharePoint.SPList and SPListCollection: a list of a web (a List element of the
// farm XML) with its items; Delete() and Update() write the farm back. Its url attribute is the list's
// folder in its web (the title when absent); baseType="DocumentLibrary" makes it a library; its content
// types are ContentType elements (name, id).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPList
    {
        internal Guid id;
        internal string title;
        internal string url;
        internal SPBaseType baseType;
        internal SPWeb web;
        internal readonly List<SPListItem> items = new List<SPListItem>();
        internal readonly List<SPField> fields = new List<SPField>();
        internal readonly List<SPContentType> contentTypes = new List<SPContentType>();

        public string Title
        {
            get { return title; }
        }

        public SPFieldCollection Fields
        {
            get { return new SPFieldCollection(() => fields); }
        }

        public Guid ID
        {
            get { return id; }
        }

        public SPBaseType BaseType
        {
            get { return baseType; }
        }

        public int ItemCount
        {
            get { return items.Count; }
        }

        public SPFolder RootFolder
        {
            get { return new SPFolder(this); }
        }

        public string ParentWebUrl
        {
            get { return web.ServerRelativeUrl; }
        }

        public string DefaultViewUrl
        {
            get { return ParentWebUrl.TrimEnd('/') + "/" + url + (baseType == SPBaseType.DocumentLibrary ? "/Forms" : "") + "/AllItems.aspx"; }
        }

        public bool Hidden { get; set; }

        public bool ForceCheckout { get; set; }

        public bool EnableVersioning { get; set; }

        public bool EnableMinorVersions { get; set; }

        public SPWeb ParentWeb
        {
            get { return web; }
        }

        public SPContentTypeCollection ContentTypes
        {
            get { return new SPContentTypeCollection(() => contentTypes); }
        }

        public SPListItem GetItemById(int id)
        {
            SPListItem item = items.FirstOrDefault(i => i.itemId == id);
            if (item == null)
                throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
            return item;
        }

        public SPListItemCollection Items
        {
            get { return new SPListItemCollection(() => items); }
        }

        internal readonly Guid rootFolderId = Guid.NewGuid();
        internal readonly System.Collections.Hashtable rootFolderProperties = new System.Collections.Hashtable();

        /// <summary>The folder at a path inside the list ("" the root folder), or null.</summary>
        internal SPFolder GetFolderByPath(string path)
        {
            path = (path ?? "").Trim('/');
            if (path.Length == 0)
                return RootFolder;
            SPListItem item = items.FirstOrDefault(i => i.IsFolder && string.Equals(i.Path, path, StringComparison.OrdinalIgnoreCase));
            return item == null ? null : item.Folder;
        }

        /// <summary>The list's template: the list's template attribute, 101 (document library) by default.</summary>
        public SPListTemplateType BaseTemplate
        {
            get { return (SPListTemplateType)template; }
        }

        internal int template = (int)SPListTemplateType.DocumentLibrary;

        /// <summary>The farm file names no views.</summary>
        public SPViewCollection Views
        {
            get { return new SPViewCollection(() => new SPView[0]); }
        }

        public SPView DefaultView
        {
            get { return new SPView { Url = url + "/Forms/AllItems.aspx" }; }
        }

        public string EmailAlias { get; set; }

        public bool EnableAssignToEmail { get; set; }

        /// <summary>Whether the web's current user holds the rights: a site collection administrator holds all.</summary>
        public bool DoesUserHavePermissions(SPBasePermissions permissionMask)
        {
            SPUser user = web.CurrentUser;
            return permissionMask == SPBasePermissions.EmptyMask || (user != null && user.IsSiteAdmin);
        }

        public void Delete()
        {
            web.lists.Remove(this);
            SPStandIn.Save();
        }

        public void Update()
        {
            SPStandIn.Save();
        }

        internal static SPList Load(XElement e, SPWeb web)
        {
            SPList list = new SPList { id = SPStandIn.IdOf(e), title = SPStandIn.Str(e, "title", ""), web = web,
                baseType = (SPBaseType)Enum.Parse(typeof(SPBaseType), SPStandIn.Str(e, "baseType", "GenericList"), true),
                ForceCheckout = SPStandIn.Flag(e, "forceCheckout"), EnableVersioning = SPStandIn.Flag(e, "enableVersioning"),
                EnableMinorVersions = SPStandIn.Flag(e, "enableMinorVersions") };
            list.url = SPStandIn.Str(e, "url", list.title);
            list.template = int.Parse(SPStandIn.Str(e, "template", "101"));
            foreach (XElement p in e.Elements("RootFolder").Elements("Property"))
                list.rootFolderProperties[SPStandIn.Str(p, "name")] = SPStandIn.Str(p, "value");
            list.fields.AddRange(e.Elements("Field").Select(SPField.Load));
            list.items.AddRange(e.Elements("Item").Select(SPListItem.Load));
            list.items.ForEach(i => i.list = list);
            foreach (SPListItem item in list.items.Where(i => i.itemId == 0))
                item.itemId = list.items.Max(i => i.itemId) + 1;
            list.contentTypes.AddRange(e.Elements("ContentType").Select(c =>
                new SPContentType { name = SPStandIn.Str(c, "name", ""), id = new SPContentTypeId(SPStandIn.Str(c, "id", "")) }));
            return list;
        }

        internal XElement Write()
        {
            return new XElement("List", new XAttribute("id", id), new XAttribute("title", title), new XAttribute("url", url), new XAttribute("template", template),
                new XAttribute("baseType", baseType), new XAttribute("forceCheckout", ForceCheckout), new XAttribute("enableVersioning", EnableVersioning),
                new XAttribute("enableMinorVersions", EnableMinorVersions), fields.Select(f => f.Write()),
                contentTypes.Select(c => new XElement("ContentType", new XAttribute("name", c.name), new XAttribute("id", c.id.ToString()))),
                items.Select(i => i.Write()),
                rootFolderProperties.Count == 0 ? null : new XElement("RootFolder", SPStandIn.PropertiesOf(rootFolderProperties)));
        }
    }

    public class SPListCollection : SPBaseCollection<SPList>
    {
        private readonly SPWeb mWeb;

        internal SPListCollection(SPWeb web) : base(() => web.lists)
        {
            mWeb = web;
        }

        public SPList this[string strListName]
        {
            get
            {
                SPList list = mWeb.lists.FirstOrDefault(l => string.Equals(l.title, strListName, StringComparison.OrdinalIgnoreCase));
                if (list == null)
                    throw new ArgumentException("List '" + strListName + "' does not exist at site with URL '" + mWeb.Url + "'.");
                return list;
            }
        }

        /// <summary>Adds a list (a document library for base template 101 and the connector's templates) and returns its id.</summary>
        public Guid Add(string title, string description, string url, string featureId, int templateType, string docTemplateType, SPListTemplate.QuickLaunchOptions quickLaunchOptions)
        {
            SPList list = new SPList { id = Guid.NewGuid(), title = title, url = url, web = mWeb, baseType = SPBaseType.DocumentLibrary, template = templateType };
            mWeb.lists.Add(list);
            SPStandIn.Save();
            return list.id;
        }

        public SPList GetList(Guid uniqueID, bool fetchMetadata)
        {
            return this[uniqueID];
        }

        public SPList this[Guid uniqueID]
        {
            get
            {
                SPList list = mWeb.lists.FirstOrDefault(l => l.id == uniqueID);
                if (list == null)
                    throw new ArgumentException("List does not exist.");
                return list;
            }
        }
    }
}
