/*
 * Reference type holding five link strings: list name, list type, path, destination link path and
 * position.
 */
namespace RalmeNo.PFMigrator2010
{
    public class LinkInfo
    {
        public string mListName;
        public string mListType;
        public string mPath;
        public string mDestLinkPath;
        public string mLinkPosition;
    }
}
