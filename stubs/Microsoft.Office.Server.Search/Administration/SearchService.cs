// Stand-in for Microsoft.Office.Server.Search.Administration.SearchService: the farm's Office search service.
// The SSP settings restore only keeps a field of it; none of its members is named.
namespace Microsoft.Office.Server.Search.Administration
{
    public class SearchService
    {
    }
}
