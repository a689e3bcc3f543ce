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

        /// <summary>The item's URL in its web: its file's (e.g. Shared Documents/a.docx), else ID_.000 in its list's folder, as SharePoint names it.</summary>
        public string Url
        {
            get
            {
                string dir = DirRef.Length == 0 ? list.url : list.url + "/" + DirRef;
                return dir + "/" + (this["FileLeafRef"] != null ? this["FileLeafRef"] : itemId + "_.000");
            }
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
            get { return this["FileLeafRef"] == null || IsFolder ? null : new SPFile(this); }
        }

        /// <summary>The item's file or folder properties, kept in memory.</summary>
        internal readonly System.Collections.Hashtable properties = new System.Collections.Hashtable();
        public System.Collections.Hashtable Properties
        {
            get { return properties; }
        }

        /// <summary>The bytes of a library item's file.</summary>
        internal byte[] content;

        /// <summary>A folder item: its FSObjType field is 1.</summary>
        internal bool IsFolder
        {
            get { return Convert.ToString(this["FSObjType"]) == "1"; }
        }

        /// <summary>The path of the item's folder inside its list (its FileDirRef field, "" for the root).</summary>
        internal string DirRef
        {
            get { return Convert.ToString(this["FileDirRef"]) ?? ""; }
        }

        /// <summary>The item's path inside its list: its folder's path and its name.</summary>
        internal string Path
        {
            get { return DirRef.Length == 0 ? Name : DirRef + "/" + Name; }
        }

        public SPFolder Folder
        {
            get { return IsFolder ? new SPFolder(list, Path, this) : null; }
        }

        public Guid UniqueId
        {
            get { return id; }
        }

        /// <summary>The item's versions: the stand-in keeps only the current one.</summary>
        public SPListItemVersionCollection Versions
        {
            get { return new SPListItemVersionCollection(() => new[] { new SPListItemVersion("1.0") }); }
        }

        public void SystemUpdate(bool incrementListItemVersion)
        {
            SPStandIn.Save();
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
            SPListItem item = new SPListItem { id = SPStandIn.IdOf(e), itemId = int.Parse(SPStandIn.Str(e, "ID", "0")) };
            foreach (XElement f in e.Elements("Field"))
                item.mFields[SPStandIn.Str(f, "name")] = SPStandIn.Str(f, "value");
            foreach (XElement p in e.Elements("Property"))
                item.properties[SPStandIn.Str(p, "name")] = SPStandIn.Str(p, "value");
            return item;
        }

        internal XElement Write()
        {
            return new XElement("Item", new XAttribute("id", id), new XAttribute("ID", itemId), mFields.Select(f => new XElement("Field", new XAttribute("name", f.Key), SPStandIn.At("value", f.Value))),
                SPStandIn.PropertiesOf(properties));
        }
    }

    public class SPListItemCollection : SPBaseCollection<SPListItem>
    {
        internal SPListItemCollection(Func<IEnumerable<SPListItem>> source) : base(source)
        {
        }
    }

    public class SPListItemVersion
    {
        internal SPListItemVersion(string label)
        {
            VersionLabel = label;
        }

        public string VersionLabel { get; private set; }
    }

    public class SPListItemVersionCollection : SPBaseCollection<SPListItemVersion>
    {
        internal SPListItemVersionCollection(Func<IEnumerable<SPListItemVersion>> source) : base(source)
        {
        }
    }
}
