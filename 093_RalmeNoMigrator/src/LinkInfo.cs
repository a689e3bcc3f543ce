/*
 * Records a link's list name and type, source path, destination link path and position.
 */
namespace RalmeNo.Migrator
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
