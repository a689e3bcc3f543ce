// Stand-in for Microsoft.SharePoint.SPList and SPListCollection: a list of a web (a List element of the
// farm XML) with its items; Delete() and Update() write the farm back. Its url attribute is the list's
// folder in its web (the title when absent); baseType="DocumentLibrary" makes it a library.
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

        public SPWeb ParentWeb
        {
            get { return web; }
        }

        public bool Hidden { get; set; }

        /// <summary>A document library's template, else a generic list's.</summary>
        public SPListTemplateType BaseTemplate
        {
            get { return baseType == SPBaseType.DocumentLibrary ? SPListTemplateType.DocumentLibrary : SPListTemplateType.GenericList; }
        }

        /// <summary>The farm file names no views.</summary>
        public SPViewCollection Views
        {
            get { return new SPViewCollection(() => new SPView[0]); }
        }

        public bool ForceCheckout { get; set; }

        public bool EnableVersioning { get; set; }

        public bool EnableMinorVersions { get; set; }

        public SPListItemCollection Items
        {
            get { return new SPListItemCollection(() => items); }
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
            list.fields.AddRange(e.Elements("Field").Select(SPField.Load));
            list.items.AddRange(e.Elements("Item").Select(SPListItem.Load));
            list.items.ForEach(i => i.list = list);
            return list;
        }

        internal XElement Write()
        {
            return new XElement("List", new XAttribute("id", id), new XAttribute("title", title), new XAttribute("url", url),
                new XAttribute("baseType", baseType), new XAttribute("forceCheckout", ForceCheckout), new XAttribute("enableVersioning", EnableVersioning),
                new XAttribute("enableMinorVersions", EnableMinorVersions), fields.Select(f => f.Write()), items.Select(i => i.Write()));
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
