// Stand-in for Microsoft.Office.Server.Search.Query.FullTextSqlQuery (Microsoft.Office.Server.Search.dll):
// a search query in the search's SQL syntax.
// Stand-in for Microsoft.Office.Server.Search.Query.FullTextSqlQuery: the eDiscovery 2010 search
// keeps a query in a field; it calls none of its members.
namespace Microsoft.Office.Server.Search.Query
{
    public class FullTextSqlQuery
    {
    }
}
