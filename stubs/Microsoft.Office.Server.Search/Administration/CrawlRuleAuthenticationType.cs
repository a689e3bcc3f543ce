// Stand-in for Microsoft.Office.Server.Search.Administration.CrawlRuleAuthenticationType, how a crawl
// rule authenticates. The Sms farm's administration report only keeps a field of it; none of its
// members is named.
namespace Microsoft.Office.Server.Search.Administration
{
    public enum CrawlRuleAuthenticationType
    {
    }
}
