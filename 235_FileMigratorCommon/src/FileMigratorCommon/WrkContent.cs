/*
 * Defines a value type that describes one folder or file in a work list, with its selection state,
 * depth level and paths.
 */
namespace FileMigratorCommon
{
    /// <summary>
    /// Folder/File Struct
    /// </summary>
    public struct WrkContent
    {
        public char selectState;
        public string name;
        public string security;
        public int level;
        public string sourcePath;
        public string destPath;
        public bool selectAllFiles;
    }
}
