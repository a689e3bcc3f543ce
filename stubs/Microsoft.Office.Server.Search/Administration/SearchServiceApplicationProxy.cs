// Stand-in for Microsoft.Office.Server.Search.Administration.SearchServiceApplicationProxy: the
// eDiscovery 2010 search keeps the SharePoint and FAST search providers in fields; it calls none of
// their members.
namespace Microsoft.Office.Server.Search.Administration
{
    public class SearchServiceApplicationProxy
    {
    }
}
