/*
 * Describes one metadata import: counts, a start line and file paths. fileNamecolumnNum defaults
 * to -1, while the other numbers start at 0.
 */
namespace DocAveFileMigratorCommon
{
    public class FileHDA
    {
        public int fileNum;
        public int columnNum;
        public int startLineNum;
        public int fileNamecolumnNum = -1;
        public string metaFilePath;
        public string exportFilePath;
        public string docMetaDefitionFilePath;
    }
}
