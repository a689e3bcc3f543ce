// Stand-in for Microsoft.SharePoint.Administration.SPPersistedObject: the id, name, status and property
// bag every farm object keeps in the farm XML; Update() writes the farm back.
using System;
using System.Collections;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPPersistedObject
    {
        internal Guid id;
        internal string name;
        internal string typeName;
        internal SPObjectStatus status;
        private readonly Hashtable mProperties = new Hashtable();

        public Guid Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public string DisplayName
        {
            get { return name; }
        }

        public string TypeName
        {
            get { return typeName ?? GetType().FullName; }
        }

        public SPObjectStatus Status
        {
            get { return status; }
        }

        public Hashtable Properties
        {
            get { return mProperties; }
        }

        public SPFarm Farm
        {
            get { return SPFarm.Local; }
        }

        public virtual void Update()
        {
            SPStandIn.Save();
        }

        internal T ReadBase<T>(XElement e) where T : SPPersistedObject
        {
            id = SPStandIn.IdOf(e);
            name = SPStandIn.Str(e, "name", "");
            typeName = SPStandIn.Str(e, "type");
            status = (SPObjectStatus)Enum.Parse(typeof(SPObjectStatus), SPStandIn.Str(e, "status", "Online"), true);
            foreach (XElement p in e.Elements("Property"))
                mProperties[SPStandIn.Str(p, "name")] = SPStandIn.Str(p, "value");
            return (T)this;
        }

        internal XElement WriteBase(string element, params object[] content)
        {
            return new XElement(element, new XAttribute("id", id), new XAttribute("name", name),
                SPStandIn.At("type", typeName), new XAttribute("status", status),
                SPStandIn.PropertiesOf(mProperties), content);
        }
    }
}
