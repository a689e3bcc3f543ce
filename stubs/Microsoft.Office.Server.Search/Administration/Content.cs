// Stand-in for Microsoft.Office.Server.Search.Administration.Content: the crawl content settings (content sources, crawl rules) of a search service.
// The SSP settings restore only keeps a field of it; none of its members is named.
namespace Microsoft.Office.Server.Search.Administration
{
    public class Content
    {
    }
}
