// Stand-in for Microsoft.SharePoint.SPListItem and SPListItemCollection: an item of a list as field
// name/value pairs (Field elements of an Item); Update() writes the farm back. An item of a library has
// a file, named by its FileLeafRef field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPListItem
    {
        private readonly Dictionary<string, object> mFields = new Dictionary<string, object>();
        internal Guid id;
        internal SPList list;
        internal bool checkedOut;
        internal DateTime checkedOutDate;
        internal readonly List<System.Web.UI.WebControls.WebParts.WebPart> webParts = new List<System.Web.UI.WebControls.WebParts.WebPart>();

        public object this[string fieldName]
        {
            get
            {
                object value;
                return mFields.TryGetValue(fieldName, out value) ? value : null;
            }
            set { mFields[fieldName] = value; }
        }

        public Guid UniqueId
        {
            get { return id; }
        }

        /// <summary>The item's number in its list, counted from 1 in the order of the farm file.</summary>
        public int ID
        {
            get { return list.items.IndexOf(this) + 1; }
        }

        /// <summary>The file name of a library item; a list item is named ID_.000, as SharePoint names it.</summary>
        public string Name
        {
            get { return this["FileLeafRef"] != null ? this["FileLeafRef"].ToString() : ID + "_.000"; }
        }

        /// <summary>The item's URL in its web, e.g. Lists/Tasks/1_.000 or Shared Documents/a.docx.</summary>
        public string Url
        {
            get { return list.url + "/" + Name; }
        }

        public SPList ParentList
        {
            get { return list; }
        }

        /// <summary>Items of the farm file are no folders.</summary>
        public SPFolder Folder
        {
            get { return null; }
        }

        public SPFile File
        {
            get { return this["FileLeafRef"] == null ? null : new SPFile(this); }
        }

        public void Update()
        {
            SPStandIn.Save();
        }

        public void SystemUpdate()
        {
            SPStandIn.Save();
        }

        internal static SPListItem Load(XElement e)
        {
            SPListItem item = new SPListItem { id = SPStandIn.IdOf(e) };
            foreach (XElement f in e.Elements("Field"))
                item.mFields[SPStandIn.Str(f, "name")] = SPStandIn.Str(f, "value");
            return item;
        }

        internal XElement Write()
        {
            return new XElement("Item", new XAttribute("id", id), mFields.Select(f => new XElement("Field", new XAttribute("name", f.Key), SPStandIn.At("value", f.Value))));
        }
    }

    public class SPListItemCollection : SPBaseCollection<SPListItem>
    {
        internal SPListItemCollection(Func<IEnumerable<SPListItem>> source) : base(source)
        {
        }
    }
}
