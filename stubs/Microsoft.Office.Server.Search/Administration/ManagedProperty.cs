// Stand-in for Microsoft.Office.Server.Search.Administration.ManagedProperty, ManagedPropertyCollection
// and ManagedDataType: the properties search queries use, each mapping some crawled properties. A new
// property is stored at once; changed mappings are stored by Update().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Server.Search.Administration
{
    public enum ManagedDataType
    {
        Text = 1,
        Integer = 2,
        Decimal = 3,
        DateTime = 4,
        YesNo = 5,
        Binary = 6
    }

    public class ManagedProperty
    {
        private readonly Schema mSchema;
        private readonly XElement mElement;
        private MappingCollection mMappings;

        internal ManagedProperty(Schema schema, XElement element)
        {
            mSchema = schema;
            mElement = element;
        }

        public string Name
        {
            get { return (string)mElement.Attribute("name"); }
        }

        public int PID
        {
            get { return (int)mElement.Attribute("pid"); }
        }

        public MappingCollection GetMappings()
        {
            MappingCollection mappings = new MappingCollection();
            foreach (XElement m in mElement.Elements("Mapping"))
                mappings.Add(new Mapping(new Guid((string)m.Attribute("propset")), (string)m.Attribute("crawledProperty"), (int)m.Attribute("variantType"), PID));
            return mappings;
        }

        public void SetMappings(MappingCollection mappings)
        {
            mMappings = mappings;
        }

        public void Update()
        {
            if (mMappings != null)
            {
                mElement.Elements("Mapping").Remove();
                foreach (Mapping m in mMappings)
                    mElement.Add(new XElement("Mapping", new XAttribute("crawledProperty", m.CrawledPropertyName),
                        new XAttribute("propset", m.CrawledPropset), new XAttribute("variantType", m.CrawledVariantType)));
                mMappings = null;
            }
            ServerStandIn.Save();
        }

        public List<CrawledProperty> GetMappedCrawledProperties(int maxNumberOfCrawledProperties)
        {
            List<Mapping> mappings = GetMappings().Cast<Mapping>().ToList();
            return mSchema.CrawledProperties.Where(c => mappings.Any(c.Matches)).Take(maxNumberOfCrawledProperties).ToList();
        }
    }

    public class ManagedPropertyCollection : IEnumerable
    {
        private readonly Schema mSchema;

        internal ManagedPropertyCollection(Schema schema)
        {
            mSchema = schema;
        }

        private XElement Find(string name)
        {
            return mSchema.provider.Elements("ManagedProperty").FirstOrDefault(p =>
                string.Equals((string)p.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        public ManagedProperty this[string name]
        {
            get
            {
                XElement element = Find(name);
                if (element == null)
                    throw new KeyNotFoundException("No managed property is named \"" + name + "\".");
                return new ManagedProperty(mSchema, element);
            }
        }

        public ManagedProperty Create(string name, ManagedDataType type)
        {
            if (Contains(name))
                throw new ArgumentException("A managed property named \"" + name + "\" already exists.");
            int pid = mSchema.provider.Elements("ManagedProperty").Select(p => (int)p.Attribute("pid")).DefaultIfEmpty(0).Max() + 1;
            XElement element = new XElement("ManagedProperty", new XAttribute("name", name), new XAttribute("pid", pid), new XAttribute("type", type));
            mSchema.provider.Add(element);
            ServerStandIn.Save();
            return new ManagedProperty(mSchema, element);
        }

        public IEnumerator GetEnumerator()
        {
            return mSchema.provider.Elements("ManagedProperty").Select(p => new ManagedProperty(mSchema, p)).GetEnumerator();
        }
    }
}
