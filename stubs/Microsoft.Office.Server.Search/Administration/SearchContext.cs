// Stand-in for Microsoft.Office.Server.Search.Administration.SearchContext: the search service of one
// shared services provider.
using System.Xml.Linq;
using Microsoft.Office.Server.Administration;

namespace Microsoft.Office.Server.Search.Administration
{
    public sealed class SearchContext
    {
        internal readonly XElement provider;

        private SearchContext(XElement provider)
        {
            this.provider = provider;
        }

        public static SearchContext GetContext(ServerContext serverContext)
        {
            SharedResourceProvider ssp = serverContext.SharedResourceProvider;
            return new SearchContext(ssp.element);
        }

        /// <summary>The search service of the shared services provider of that name.</summary>
        public static SearchContext GetContext(string searchApplicationName)
        {
            return GetContext(ServerContext.GetContext(searchApplicationName));
        }
    }
}
