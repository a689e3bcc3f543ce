// Stand-in for Microsoft.SharePoint.SPListItem and SPListItemCollection: an item of a list as field
// name/value pairs (Field elements of an Item); Update() writes the farm back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPListItem
    {
        private readonly Dictionary<string, object> mFields = new Dictionary<string, object>();

        public object this[string fieldName]
        {
            get
            {
                object value;
                return mFields.TryGetValue(fieldName, out value) ? value : null;
            }
            set { mFields[fieldName] = value; }
        }

        public void Update()
        {
            SPStandIn.Save();
        }

        internal static SPListItem Load(XElement e)
        {
            SPListItem item = new SPListItem();
            foreach (XElement f in e.Elements("Field"))
                item.mFields[SPStandIn.Str(f, "name")] = SPStandIn.Str(f, "value");
            return item;
        }

        internal XElement Write()
        {
            return new XElement("Item", mFields.Select(f => new XElement("Field", new XAttribute("name", f.Key), SPStandIn.At("value", f.Value))));
        }
    }

    public class SPListItemCollection : SPBaseCollection<SPListItem>
    {
        internal SPListItemCollection(Func<IEnumerable<SPListItem>> source) : base(source)
        {
        }
    }
}
