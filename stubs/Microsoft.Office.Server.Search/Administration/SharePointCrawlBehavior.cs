// Stand-in for Microsoft.Office.Server.Search.Administration.SharePointCrawlBehavior, how a search
// application crawls SharePoint sites. The Sms farm's administration report only keeps a field of it;
// none of its members is named.
namespace Microsoft.Office.Server.Search.Administration
{
    public enum SharePointCrawlBehavior
    {
    }
}
