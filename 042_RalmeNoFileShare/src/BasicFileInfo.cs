/*
 * Abstract contract for a file on a share: metadata, whole-file creation from a stream or a byte
 * array, delete, move, copy and reads, plus a chunked write path. A chunked upload calls
 * OpenWriteStream once, then Write any number of times, then EndWrite.
 */
using System.Collections;
using System.IO;
using System.Security.AccessControl;

namespace RalmeNo.FileShare
{
    public abstract class BasicFileInfo
    {
        public abstract string Name { get; }
        public abstract string FullName { get; }
        public abstract bool Exists { get; }
        public abstract long Length { get; }
        public abstract string DierctoryFullPath { get; }
        
        public abstract string Extension { get; }
        public abstract bool IsSystem { get; }
        public abstract BasicConnection Conn { get; }
        /// <summary>
        /// streamLength is the expected total size, and each implementation decides whether to use
        /// it.
        /// </summary>
        public abstract void OpenWriteStream(long streamLength);
        public abstract void Write(byte[] buffer, int offset, int count);
        
        public abstract void EndWrite();
        public abstract Hashtable MetaInfo { get; }
        public abstract Hashtable SecurityInfo { get; }
        public abstract void Create(Stream fileStream, bool overwrite);
        public abstract void Create(byte[] buffer, bool overwrite);
        public abstract void Delete();
        public abstract void MoveTo(string destFileName, bool overwrite);
        public abstract void CopyTo(string destFileName,bool overwrite);
        
        public abstract byte[] ReadAllBytes();
        public abstract Stream ReadStream();
        public abstract void Refresh();
    }
}
