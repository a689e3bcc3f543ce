/*
 * Value type recording a folder URL, list name, path, parent path and list type.
 */
namespace RalmeNo.Migrator
{
    public struct FolderList
    {
        public string folderUrl;
        public string listName;
        public string path;
        public string parentPath;
        public string listType;
    }
}
