// Stand-in for Microsoft.SharePoint.SPListItem and SPListItemCollection: an item of a list as field
// name/value pairs (Field elements of an Item); Update() writes the farm back. An item of a library has
// a file, named by its FileLeafRef field. Its ID attribute is its number in the list (given in order
// when absent); a ContentTypeId field names its content type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPListItem : SPItem
    {
        private readonly Dictionary<string, object> mFields = new Dictionary<string, object>();
        internal Guid id;
        internal int itemId;
        internal SPList list;
        internal bool checkedOut;
        internal string fileContent;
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

        public int ID
        {
            get { return itemId; }
        }

        public SPList ParentList
        {
            get { return list; }
        }

        public SPWeb Web
        {
            get { return list.web; }
        }

        public SPFieldCollection Fields
        {
            get { return list.Fields; }
        }

        /// <summary>The file's name for an item of a library, else its title.</summary>
        public string Name
        {
            get { return (this["FileLeafRef"] ?? this["Title"]) as string; }
        }

        /// <summary>The list's content type named by the item's ContentTypeId field, else the list's first.</summary>
        public SPContentType ContentType
        {
            get
            {
                string ctId = this["ContentTypeId"] as string;
                SPContentType type = ctId == null ? null : list.ContentTypes[new SPContentTypeId(ctId)];
                return type ?? list.contentTypes.FirstOrDefault();
            }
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

        public void SystemUpdate(bool incrementListItemVersion)
        {
            SPStandIn.Save();
        }

        public Guid UniqueId
        {
            get { return id; }
        }

        /// <summary>The item's URL in its web: its file's, else the list's folder with the item's id.</summary>
        public string Url
        {
            get { return File != null ? File.Url : list.url + "/" + itemId + "_.000"; }
        }

        internal static SPListItem Load(XElement e)
        {
            SPListItem item = new SPListItem { id = SPStandIn.IdOf(e), itemId = int.Parse(SPStandIn.Str(e, "ID", "0")), fileContent = SPStandIn.Str(e, "content") };
            foreach (XElement f in e.Elements("Field"))
                item.mFields[SPStandIn.Str(f, "name")] = SPStandIn.Str(f, "value");
            return item;
        }

        internal XElement Write()
        {
            return new XElement("Item", new XAttribute("id", id), new XAttribute("ID", itemId), SPStandIn.At("content", fileContent), mFields.Select(f => new XElement("Field", new XAttribute("name", f.Key), SPStandIn.At("value", f.Value))));
        }
    }

    public class SPListItemCollection : SPBaseCollection<SPListItem>
    {
        internal SPListItemCollection(Func<IEnumerable<SPListItem>> source) : base(source)
        {
        }
    }
}
