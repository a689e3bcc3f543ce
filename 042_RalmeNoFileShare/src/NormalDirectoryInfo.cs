using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Ralmeno.FSDL.Common;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// A folder of a file share (UNC or local path) served through a NormalConnection: the
    /// folder's files and subfolders by name, and the folder operations on the file system.
    /// </summary>
    public class NormalDirectoryInfo : BasicDirectoryInfo
    {
        private static AveConLogger mLog = AveConLogger.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly DirectoryInfo mDirInfo;
        private readonly NormalConnection mNormalConn;

        public NormalDirectoryInfo(string dirPath, NormalConnection conn)
        {
            if (string.IsNullOrEmpty(dirPath) || conn == null)
            {
                throw new Exception("Some parameter is null");
            }
            mNormalConn = conn;
            mDirInfo = new DirectoryInfo(dirPath);
        }

        public FileAttributes Attributes
        {
            get { return mDirInfo.Attributes; }
            set { mDirInfo.Attributes = value; }
        }

        public override string Name
        {
            get { return mDirInfo.Name; }
        }

        public override string FullName
        {
            get { return mDirInfo.FullName; }
        }

        public override bool Exists
        {
            get
            {
                mDirInfo.Refresh();
                return mDirInfo.Exists;
            }
        }

        public override BasicConnection Conn
        {
            get { return mNormalConn; }
        }

        public override bool IsSystem
        {
            get { return (mDirInfo.Attributes & FileAttributes.System) == FileAttributes.System; }
        }

        public override Hashtable MetaInfo
        {
            get { throw new NotImplementedException(); }
        }

        public override Hashtable SecurityInfo
        {
            get { throw new NotImplementedException(); }
        }

        public override void Create()
        {
            mDirInfo.Create();
        }

        /// <summary>Creates (or opens) the subfolder of that name; a name holding a path separator is refused.</summary>
        public override BasicDirectoryInfo CreateSubDirectory(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new Exception("Some parameter is null");
            }
            name = name.Trim('\\', '/');
            if (name.IndexOfAny(new char[] { '\\', '/' }) >= 0)
            {
                throw new Exception("Some parameter is illegal.");
            }
            return new NormalDirectoryInfo(mDirInfo.CreateSubdirectory(name).FullName, mNormalConn);
        }

        public override Hashtable GetSubDirectories()
        {
            Hashtable coll = new Hashtable();
            foreach (DirectoryInfo sub in mDirInfo.GetDirectories())
            {
                try
                {
                    coll.Add(sub.Name, new NormalDirectoryInfo(sub.FullName, mNormalConn));
                }
                catch (Exception e)
                {
                    mLog.Log(JallaZa.Error, "NormalFileOperation00101", new object[] { e.ToString() });
                }
            }
            return coll;
        }

        public override Hashtable GetFiles()
        {
            Hashtable coll = new Hashtable();
            foreach (FileInfo file in mDirInfo.GetFiles())
            {
                try
                {
                    coll.Add(file.Name, new NormalFileInfo(file.FullName, mNormalConn));
                }
                catch (Exception e)
                {
                    mLog.Log(JallaZa.Error, "NormalFileOperation00118", new object[] { e.ToString() });
                }
            }
            return coll;
        }

        /// <summary>Deletes the folder with all it holds; a folder that is gone already is left alone.</summary>
        public override void Delete()
        {
            if (Exists)
            {
                mDirInfo.Delete(true);
            }
        }

        /// <summary>Moves the folder to the destination path (which must not exist yet); a missing folder is left alone.</summary>
        public override void MoveTo(string destDirPath)
        {
            if (string.IsNullOrEmpty(destDirPath))
            {
                throw new Exception("Some parameter is null");
            }
            if (Exists)
            {
                mDirInfo.MoveTo(destDirPath);
            }
        }

        /// <summary>
        /// Copies the folder's files and subfolders into the destination path, overwriting files of
        /// the same name; a copy into the folder itself or below it is not made.
        /// </summary>
        public override void CopyTo(string destDirPath)
        {
            if (string.IsNullOrEmpty(destDirPath))
            {
                throw new Exception("Some parameter is null");
            }
            if (!Exists)
            {
                return;
            }
            string dest = Path.GetFullPath(destDirPath).TrimEnd(Path.DirectorySeparatorChar);
            string source = mDirInfo.FullName.TrimEnd(Path.DirectorySeparatorChar);
            if (dest.Equals(source, StringComparison.OrdinalIgnoreCase) || dest.StartsWith(source + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            Directory.CreateDirectory(dest);
            foreach (FileInfo file in mDirInfo.GetFiles())
            {
                file.CopyTo(Path.Combine(dest, file.Name), true);
            }
            foreach (DirectoryInfo sub in mDirInfo.GetDirectories())
            {
                new NormalDirectoryInfo(sub.FullName, mNormalConn).CopyTo(Path.Combine(dest, sub.Name));
            }
        }

        public override void Refresh()
        {
            mDirInfo.Refresh();
        }
    }
}
