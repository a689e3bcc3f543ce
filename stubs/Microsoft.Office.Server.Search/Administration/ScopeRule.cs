// Stand-in for the scope kinds of Microsoft.Office.Server.Search.Administration: how a search scope's rule
// matches (ScopeRuleType, UrlScopeRuleType), whether it includes or excludes (ScopeRuleFilterBehavior) and
// how the scope is compiled (ScopeCompilationType).
namespace Microsoft.Office.Server.Search.Administration
{
    public enum ScopeRuleType
    {
        Url = 0,
        PropertyQuery = 1,
        AllContent = 2
    }

    public enum UrlScopeRuleType
    {
        Folder = 0,
        HostName = 1,
        Domain = 2
    }

    public enum ScopeRuleFilterBehavior
    {
        Include = 0,
        Require = 1,
        Exclude = 2
    }

    public enum ScopeCompilationType
    {
        AlwaysCompile = 0,
        ConditionalCompile = 1
    }
}
