// Stand-in for Microsoft.Office.Server.Search.Administration.CrawledProperty: a property the crawler
// found, known by property set, name and variant type; the managed properties map to it.
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Server.Search.Administration
{
    public class CrawledProperty
    {
        private readonly Schema mSchema;
        private readonly Category mCategory;
        private readonly XElement mElement;

        internal CrawledProperty(Schema schema, Category category, XElement element)
        {
            mSchema = schema;
            mCategory = category;
            mElement = element;
        }

        public string Name
        {
            get { return (string)mElement.Attribute("name"); }
        }

        public int VariantType
        {
            get { return (int)mElement.Attribute("variantType"); }
        }

        public Guid Propset
        {
            get
            {
                string propset = (string)mElement.Attribute("propset");
                return propset == null ? mCategory.Propset : new Guid(propset);
            }
        }

        internal bool Matches(Mapping mapping)
        {
            return mapping.CrawledPropertyName == Name && mapping.CrawledPropset == Propset && mapping.CrawledVariantType == VariantType;
        }

        public IEnumerable GetMappedManagedProperties()
        {
            return mSchema.AllManagedProperties.Cast<ManagedProperty>().Where(m => m.GetMappings().Cast<Mapping>().Any(Matches)).ToList();
        }
    }
}
