/*
 * Value-type record for one path entry; every field is a string, including size and the truncation
 * and upraise flags.
 */
namespace FileMigratorCommon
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
