// Stand-in for Microsoft.SharePoint.SPList and SPListCollection: a list of a web (a List element of the
// farm XML) with its items; Delete() removes it and writes the farm back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPList
    {
        internal string title;
        internal SPWeb web;
        internal readonly List<SPListItem> items = new List<SPListItem>();

        public string Title
        {
            get { return title; }
        }

        public SPListItemCollection Items
        {
            get { return new SPListItemCollection(() => items); }
        }

        public void Delete()
        {
            web.lists.Remove(this);
            SPStandIn.Save();
        }

        internal static SPList Load(XElement e, SPWeb web)
        {
            SPList list = new SPList { title = SPStandIn.Str(e, "title", ""), web = web };
            list.items.AddRange(e.Elements("Item").Select(SPListItem.Load));
            return list;
        }

        internal XElement Write()
        {
            return new XElement("List", new XAttribute("title", title), items.Select(i => i.Write()));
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
    }
}
