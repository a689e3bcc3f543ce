/*
 * Value type bundling five strings for a folder and its list: folder URL, list name, path, parent
 * path and list type. Each copy is independent of the others.
 */
using Ralmeno.Common;

namespace RalmeNo.PFMigrator2010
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
