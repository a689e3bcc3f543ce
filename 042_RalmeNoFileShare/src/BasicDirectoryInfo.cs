/*
 * Abstract contract for a directory on a share, reached through a BasicConnection. It reports
 * name, path, existence and system flag, creates itself and subdirectories, lists its children,
 * and deletes, moves or copies itself.
 */
using System.Collections;
using System.IO;

namespace RalmeNo.FileShare
{
    public abstract class BasicDirectoryInfo
    {
        public abstract string Name { get; }
        public abstract string FullName { get; }
        public abstract bool Exists { get; }
        public abstract BasicConnection Conn { get; }
        public abstract bool IsSystem { get; }
        public abstract Hashtable MetaInfo { get; }
        public abstract Hashtable SecurityInfo { get; }

        public abstract void Create();
        public abstract BasicDirectoryInfo CreateSubDirectory(string name);
        /// <summary>
        /// Children come back as untyped Hashtables, and each implementation decides what their
        /// keys and values hold.
        /// </summary>
        public abstract Hashtable GetSubDirectories();
        public abstract Hashtable GetFiles();

        public abstract void Delete();
        public abstract void MoveTo(string destDirPath);
        public abstract void CopyTo(string destDirPath);
        
        public abstract void Refresh();
    }
}
