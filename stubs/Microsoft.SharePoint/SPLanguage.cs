// Stand-in for Microsoft.SharePoint.SPLanguage and SPWebTemplateCollection: the site-level deploy
// manager keeps the default language and the web template collections in fields; it calls none of
// their members.
namespace Microsoft.SharePoint
{
    public class SPLanguage
    {
    }

    public class SPWebTemplateCollection
    {
    }
}
