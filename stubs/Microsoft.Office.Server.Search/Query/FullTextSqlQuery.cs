// Stand-in for Microsoft.Office.Server.Search.Query.FullTextSqlQuery (Microsoft.Office.Server.Search.dll):
// a search query in the search's SQL syntax.
namespace Microsoft.Office.Server.Search.Query
{
    public class FullTextSqlQuery
    {
    }
}
