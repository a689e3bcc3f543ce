// Stand-in for Microsoft.Office.Server.Search.Query.FullTextSqlQuery (Microsoft.Office.Server.Search.dll):
// a search query in the search's SQL syntax; the searches keep one in a field and call none of its members.
namespace Microsoft.Office.Server.Search.Query
{
    public class FullTextSqlQuery
    {
    }
}
