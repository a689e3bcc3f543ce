/*
 * Names a SharePoint target by site URL, web URL and list name, along with a migration string and
 * an integer list type.
 */
namespace RalmeNo.PFMigrator2010
{
    public class SPTarget
    {
        public string migration;
        public string sTargetSPSiteUrl;
        public string sTargetSPWebUrl;
        public string sTargetSPListName;
        public int listType;
    }
}
