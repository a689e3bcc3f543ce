/*
 * Names the SharePoint destination by site, web and list, with an integer list type and a
 * migration string.
 */
namespace RalmeNo.Migrator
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
