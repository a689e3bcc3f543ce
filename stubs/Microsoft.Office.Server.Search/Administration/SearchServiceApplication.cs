// Stand-in for Microsoft.Office.Server.Search.Administration.SearchServiceApplication, a SharePoint
// 2010 search service application. The Sms farm's administration report only keeps a field of it; none
// of its members is named.
namespace Microsoft.Office.Server.Search.Administration
{
    public class SearchServiceApplication
    {
    }
}
