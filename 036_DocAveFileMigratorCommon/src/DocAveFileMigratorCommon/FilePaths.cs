/*
 * One migrated item's record, all strings, including the size, the truncated and upraise flags,
 * and an error message.
 */
namespace DocAveFileMigratorCommon
{
    public struct FilePaths
    {
        public string type;
        public string path;
        public string size;
        public string name;
        public string destPath;
        public string rootFolder;
        public string isTruncated;
        public string truncatedName;
        public string isUpraise;
        public string errMsg;
    }
}
