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

        public SPFolder Folder
        {
            get { return IsFolder ? new SPFolder(list, DirRef.Length == 0 ? Name : DirRef + "/" + Name, this) : null; }
        }

        public SPList ParentList
        {
            get { return list; }
        }

        public SPWeb Web
        {
            get { return list.web; }
        }

        /// <summary>The item's number in its list (1 for the first).</summary>
        public int ID
        {
            get { return number; }
        }

        internal int number;

        public Guid UniqueId
        {
            get { return id; }
        }

        public string Name
        {
            get { return Convert.ToString(this["FileLeafRef"] ?? this["Title"]); }
        }

        public SPContentType ContentType
        {
            get { return new SPContentType(IsFolder ? "Folder" : list.baseType == SPBaseType.DocumentLibrary ? "Document" : "Item"); }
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
            SPListItem item = new SPListItem { id = SPStandIn.IdOf(e) };
            foreach (XElement f in e.Elements("Field"))
                item.mFields[SPStandIn.Str(f, "name")] = SPStandIn.Str(f, "value");
            foreach (XElement p in e.Elements("Property"))
                item.properties[SPStandIn.Str(p, "name")] = SPStandIn.Str(p, "value");
            return item;
        }

        internal XElement Write()
        {
            return new XElement("Item", new XAttribute("id", id), mFields.Select(f => new XElement("Field", new XAttribute("name", f.Key), SPStandIn.At("value", f.Value))),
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
