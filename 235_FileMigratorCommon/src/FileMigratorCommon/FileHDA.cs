/*
 * Plain record of file, column and start-line numbers plus three file paths.
 */
namespace FileMigratorCommon
{
    public class FileHDA
    {
        public int fileNum;

        public int columnNum;

        public int startLineNum;

        public int fileNamecolumnNum;

        public string metaFilePath;

        public string exportFilePath;

        public string docMetaDefitionFilePath;
    }
}
