// Stand-in for Microsoft.SharePoint.SPListTemplate: a list template of a web.
namespace Microsoft.SharePoint
{
    public class SPListTemplate
    {
        public enum QuickLaunchOptions
        {
            Off,
            On,
            Default,
        }
    }
}
