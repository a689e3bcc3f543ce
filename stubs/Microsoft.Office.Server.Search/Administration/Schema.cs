// Stand-in for Microsoft.Office.Server.Search.Administration.Schema and CategoryCollection: the search
// schema of a provider, its categories of crawled properties and its managed properties.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Server.Search.Administration
{
    public class Schema
    {
        internal readonly XElement provider;

        public Schema(SearchContext context)
        {
            provider = context.provider;
        }

        public CategoryCollection AllCategories
        {
            get { return new CategoryCollection(this); }
        }

        public ManagedPropertyCollection AllManagedProperties
        {
            get { return new ManagedPropertyCollection(this); }
        }

        internal IEnumerable<CrawledProperty> CrawledProperties
        {
            get { return AllCategories.Cast<Category>().SelectMany(c => c.GetAllCrawledProperties().Cast<CrawledProperty>()); }
        }
    }

    public class CategoryCollection : IEnumerable
    {
        private readonly Schema mSchema;

        internal CategoryCollection(Schema schema)
        {
            mSchema = schema;
        }

        public IEnumerator GetEnumerator()
        {
            return mSchema.provider.Elements("Category").Select(c => new Category(mSchema, c)).GetEnumerator();
        }
    }
}
