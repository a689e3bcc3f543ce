/*
 * Pairs a file path with a FileType marking it as header, content or end, exposed through
 * read-only properties.
 */
using System;

namespace Ralmeno.DataTransfer
{
    public class DeltaFileItem
    {
        private FileType mType; 
        private string mFilePath;

        public string FilePath
        {
            get;
        }
        public FileType Type
        {
            get;
        }
        public enum FileType
        {
            Header,
            Content,
            End
        }
    }
}
