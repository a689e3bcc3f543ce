// Stand-in for Microsoft.Office.Server.Search.Administration.Category: a named group of crawled
// properties sharing a property set (SharePoint, Office, ...).
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Server.Search.Administration
{
    public class Category
    {
        private readonly Schema mSchema;
        private readonly XElement mElement;

        internal Category(Schema schema, XElement element)
        {
            mSchema = schema;
            mElement = element;
        }

        public string Name
        {
            get { return (string)mElement.Attribute("name"); }
        }

        internal Guid Propset
        {
            get { return new Guid((string)mElement.Attribute("propset") ?? Guid.Empty.ToString()); }
        }

        public IEnumerable GetAllCrawledProperties()
        {
            return mElement.Elements("CrawledProperty").Select(p => new CrawledProperty(mSchema, this, p)).ToList();
        }
    }
}
