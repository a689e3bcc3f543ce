
/*
 * Identifies a target list by site URL, web URL, list name and list type.
 */
namespace RalmeNo.PFMigrator2010
{
    public class ListWrapper
    {
        public string mSiteUrl;
        public string mWebUrl;
        public string mListName;
        public string mListType;
    }
}
