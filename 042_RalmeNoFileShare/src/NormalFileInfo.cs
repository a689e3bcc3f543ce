/*
 * Implements the file contract on a local or UNC path through System.IO. A FileInfo wraps the
 * path; name, full name, directory and length are captured once in the constructor, while Exists
 * re-reads the disk on each call. Whole files are written through the Create overloads, and chunks
 * through OpenWriteStream, Write and EndWrite, which share one FileStream and a position counter.
 * Copy retries once after a pause, move goes through a temporary name, and IsHavePermission checks
 * the file's ACL for full control held by a user or their groups via ConFileSystemSecurity.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using Ralmeno.FSDL.Common;
using System.Reflection;
using System.Collections;
using System.Security.Principal;
using System.Threading;


namespace RalmeNo.FileShare
{
    public class NormalFileInfo : BasicFileInfo
    {
        private bool mConn = false;
        
        private string mName = string.Empty;
        private string mFullName = string.Empty;
        private string mDirectoryPath = string.Empty;

        private FileInfo mFileInfo = null;
        /// <summary>
        /// Captured only in the constructor and left at 0 for a missing file, so later writes,
        /// creates and Refresh calls don't change it.
        /// </summary>
        private long mLength = 0;
        /// <summary>
        /// Null when the path lies outside the connection's root.
        /// </summary>
        private NormalConnection mNormalConn = null;
        /// <summary>
        /// Shared by OpenWriteStream, Write and EndWrite. It stays null until OpenWriteStream runs,
        /// so calling Write first throws NullReferenceException.
        /// </summary>
        private FileStream mFileStream = null;
        /// <summary>
        /// Offset where the next Write starts. Write advances it, and the Position setter can move
        /// it between writes.
        /// </summary>
        private long mPosition = 0;
        /// <summary>
        /// One logger shared by all instances, keyed by this class's type.
        /// </summary>
        private static AveConLogger mLog = AveConLogger.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);

        public FileAttributes Attributes { get { return mFileInfo.Attributes; } set { mFileInfo.Attributes = value; } }
        public override string Name
        {
            get { return mName; }
        }

        public override string FullName
        {
            get { return mFullName; }
        }

        public override bool Exists
        {
            get
            {
                // Refresh clears FileInfo's cached state, so the answer reflects the disk now
                // rather than when the object was built.
                mFileInfo.Refresh();
                return mFileInfo.Exists;
            }
        }

        public override long Length
        {
            get { return mLength; }
        }

        public override string DierctoryFullPath
        {
            get { return mDirectoryPath; }
        }

        public override BasicConnection Conn
        {
            get { return mNormalConn; }
        }
        
        public long Position
        {
            get { return mPosition; }
            set { mPosition = value; }
        }
        
        public override string Extension
        {
            get { return mFileInfo.Extension; }
        }

        public override bool IsSystem
        {
            get
            {
                if ((mFileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        public override Hashtable MetaInfo
        {
             get { throw new NotImplementedException(); }
        }

        public override Hashtable SecurityInfo
        {
            get { throw new NotImplementedException(); }
        }

        public NormalFileInfo(string filePath,NormalConnection conn)
        {
            // Case-insensitive prefix match: with root \\srv\docs, the path \\SRV\Docs\a.txt is
            // attached to the connection, while any other path leaves Conn null.
            if (filePath.StartsWith(conn.RootPath, StringComparison.OrdinalIgnoreCase))
            {
                mConn = (bool)conn.Conn;
                mNormalConn = conn;
            }
            mFileInfo = new FileInfo(filePath);
            mDirectoryPath = mFileInfo.DirectoryName;

            // Length is read only for an existing file, since FileInfo.Length throws
            // FileNotFoundException otherwise.
            if (mFileInfo.Exists)
            {
                mLength = mFileInfo.Length;
            }
            mName = mFileInfo.Name;
            mFullName = mFileInfo.FullName;
        }

        

        public FileSecurity GetAccessControl()
        {
            return mFileInfo.GetAccessControl();
        }

        public void SetAccessControl(FileSecurity dSecurity)
        {
            mFileInfo.SetAccessControl(dSecurity);
        }

        
        /// <summary>
        /// Copies the source in 64 KB chunks and closes both streams, so the caller's stream is
        /// consumed and closed here. The source must support Length. With overwrite false, an
        /// existing file is left untouched and nothing is read.
        /// </summary>
        public override void Create(Stream fileStream, bool overwrite)
        {
            
            if (fileStream == null)
            {
                throw new Exception("Some parameter is null");
            }

            if (!overwrite && this.Exists)
            {   
                return;
            }
            else
            {
                
                // FileInfo.Create truncates an existing file before the copy starts.
                FileStream spStream = mFileInfo.Create();

                byte[] buffer = new byte[65536];

                long streamLength = fileStream.Length;

                
                // The loop stops when Read returns 0 or when the target reaches the source length
                // captured beforehand. A 150,000-byte source is read as 65,536, 65,536 and 18,928
                // bytes, and after the third write the lengths match.
                do
                {
                    int readCount = fileStream.Read(buffer, 0, buffer.Length);
                    if (readCount <= 0)
                    {
                        break;
                    }
                    spStream.Write(buffer, 0, readCount);
                    
                    
                }
                while (spStream.Length!= streamLength);

                spStream.Flush();
                spStream.Close();
                fileStream.Flush();
                fileStream.Close();
                
            }

        }

        /// <summary>
        /// True when the user, or a group of the user, holds full control in the file's ACL.
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool IsHavePermission(string userName)
        {
            // Any exception, including a failed name or SID lookup, is logged as a warning and
            // yields false.
            try
            {
                FileSecurity fSecurity = mFileInfo.GetAccessControl();
                FileSystemAccessRule accessRule = null;
                // Takes the server name from a UNC path: \\srv\docs\a.txt becomes srv\docs\a.txt,
                // then srv. A path with no further backslash makes Substring throw, which ends in
                // false.
                string domainName = mFullName.Substring(2);
                domainName = domainName.Substring(0, domainName.IndexOf("\\"));
                //Get windows user SID by user name
                string userSID = ConFileSystemSecurity.GetSIDByUserName(userName, domainName);
                if (string.IsNullOrEmpty(userSID))
                {
                    return false;
                }
                string tempSID = string.Empty;
                // Reads both explicit and inherited rules with identities as SIDs, and stops at
                // the first rule whose SID matches the user's.
                foreach (FileSystemAccessRule rule in fSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier)))
                {
                    try
                    {
                        tempSID = rule.IdentityReference.Value.ToString();

                        if (userSID.Equals(tempSID, StringComparison.OrdinalIgnoreCase))
                        {
                            accessRule = rule;
                            break;
                        }
                    }
                    catch
                    {
                        //The SID in the rule is not a domain user SID. e.g the group SID or network user SID
                        continue;
                    }
                    
                }


                // Only that first matching rule is checked; if it lacks full control, the group
                // checks run instead.
                if ((accessRule != null) && ((accessRule.FileSystemRights & FileSystemRights.FullControl) == FileSystemRights.FullControl))
                {
                    return true;
                    
                }
                else
                {
                    // Each rule's SID is turned into a name and looked up in the returned group
                    // table. A match therefore needs both helpers to produce the same name format,
                    // and no match falls through to false.
                    Hashtable groupSIDs = ConFileSystemSecurity.GetGroupsForThisUser(domainName, ConFileSystemSecurity.GetFullNameByUserName(userName, domainName));
                    if (groupSIDs.Count != 0)
                    {
                        string groupSID = string.Empty;
                        foreach (FileSystemAccessRule rule in fSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier)))
                        {
                            try
                            {
                                groupSID = ConFileSystemSecurity.GetFullNameBySID(domainName, rule.IdentityReference.Value.ToString());
                                if ( groupSIDs.ContainsKey(groupSID)  && ((rule.FileSystemRights & FileSystemRights.FullControl) == FileSystemRights.FullControl))
                                {
                                    return true;
                                }
                            }
                            catch
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // When no groups come back, the names of every identity holding full
                        // control are gathered without case-insensitive duplicates, and
                        // CheckPermisionInGroupBelongTo makes the decision.
                        Hashtable groups = new Hashtable(StringComparer.OrdinalIgnoreCase);
                        string fileGourp = string.Empty;
                        foreach (FileSystemAccessRule rule in fSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier)))
                        {
                            try
                            {
                                if ((rule.FileSystemRights & FileSystemRights.FullControl) == FileSystemRights.FullControl)
                                {
                                    fileGourp = ConFileSystemSecurity.GetFullNameBySID(domainName, rule.IdentityReference.Value.ToString());
                                    if (!groups.ContainsKey(fileGourp))
                                    {
                                        groups.Add(fileGourp, "");
                                    }

                                }

                            }
                            catch
                            {
                                continue;
                            }
                            
                        }

                        return ConFileSystemSecurity.CheckPermisionInGroupBelongTo(groups, domainName, ConFileSystemSecurity.GetFullNameByUserName(userName, domainName));
                        


                    }
                }


            }
            catch (Exception exce)
            {
                mLog.Log(JallaZa.Warn, "NormalFileOperation00351", new object[1] { exce.ToString() });
            }
            return false;
        }

        /// <summary>
        /// An empty buffer is rejected like null, so zero-length files can't be created here.
        /// File.WriteAllBytes replaces any existing content.
        /// </summary>
        public override void Create(byte[] buffer, bool overwrite)
        {
            if (buffer == null || buffer.Length == 0)
            {
                throw new Exception("Some parameter is null");
            }
            if (!overwrite && this.Exists)
            {
                return;
            }
            else
            {
                File.WriteAllBytes(this.mFullName, buffer);
            }
        }

        /// <summary>
        /// A destination equal to this path (ignoring case), or an existing target when overwrite
        /// is false, makes this a silent no-op.
        /// </summary>
        public override void CopyTo(string destFileName, bool overwrite)
        {
            const int TRY_TIMES = 2;
            if (string.IsNullOrEmpty(destFileName))
            {
                throw new Exception("Some parameter is null");
            }
            if (destFileName.Equals(this.mFileInfo.FullName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            if (!overwrite)
            {
                FileInfo destInfo = new FileInfo(destFileName);
                if (destInfo.Exists)
                {   
                    return;
                }
            }

            // At most TRY_TIMES attempts, with a 2-second pause between them. The first failure
            // logs and retries; the second sets tryTimes to 2 and rethrows.
            int tryTimes = 0;
            while (true)
            {
                try
                {
                    mFileInfo.CopyTo(destFileName, overwrite);
                }
                catch (Exception exce)
                {
                    tryTimes++;

                    if (tryTimes == TRY_TIMES)
                    {
                        throw exce;
                    }
                    mLog.Warn("Copy file failed. Wait 2 second and try again.");
                    System.Threading.Thread.Sleep(2000);
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// The same-path case and an existing target without overwrite both return silently, and a
        /// missing source throws FileNotFoundException.
        /// </summary>
        public override void MoveTo(string destFileName, bool overwrite)
        {
            if (string.IsNullOrEmpty(destFileName))
            {
                throw new Exception("Some parameter is null");
            }
            if (destFileName.Equals(this.mFileInfo.FullName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            FileInfo destInfo = new FileInfo(destFileName);
            if (!overwrite && destInfo.Exists)
            {
                return;
            }
            if (!File.Exists(this.mFileInfo.FullName))
            {
                throw new FileNotFoundException(this.mFileInfo.FullName);
            }


            //we need move the file to a temp file firstly.
            string tempFile = mFileInfo.FullName + "_fsdl_temp";

            // Renaming the source first means the destination is removed only after the source has
            // been detached. A leftover temp file is deleted first so that File.Move doesn't fail
            // on it.
            try
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
                File.Move(mFileInfo.FullName, tempFile);
            }
            catch (Exception exce)
            {
                throw new Exception("The file can't be moved, original file: " + mFileInfo.FullName + ", destination file: " + destFileName, exce);
            }

            //Delete the target firstly to fix bug: 263422
            if (destInfo.Exists)
            {
                destInfo.Delete();
            }
            // If deleting the target or this move throws, the source stays under the temporary
            // name. This object's paths are not updated and still name the old location.
            File.Move(tempFile, destFileName);
        }

        public override void Delete()
        {
            if (mFileInfo != null)
            {
                mFileInfo.Delete();
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when the file is missing.
        /// </summary>
        public override byte[] ReadAllBytes()
        {
            if (this.Exists)
            {
                byte[] buffer = File.ReadAllBytes(this.mFullName);
                return buffer;
            }
            else
            {
                return null;
            }
        }

        public override Stream ReadStream()
        {
            if (this.Exists)
            {
                // FileShare.Read lets others read but not write while the stream is open. The
                // caller owns the returned stream and must dispose it.
                Stream stream = new FileStream(this.mFullName, FileMode.Open, FileAccess.Read, System.IO.FileShare.Read);
                return stream;
            }
            else
            {
                return null;
            }
        }

        public override void Refresh()
        {
            mFileInfo.Refresh();
        }

        /// <summary>
        /// streamLength is ignored. OpenWrite opens or creates the file without truncating it, so
        /// bytes past the last write keep their old contents.
        /// </summary>
        public override void OpenWriteStream(long streamLength)
        {
            mFileStream = mFileInfo.OpenWrite();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Seeking to mPosition first lets callers change Position between chunks. Writes of
            // 4,096 and then 1,000 bytes from 0 leave Position at 5,096.
            mFileStream.Position = mPosition;
            mFileStream.Write(buffer, offset, count);
            mPosition = mFileStream.Position;
        }


        public override void EndWrite()
        {
            // Closes the stream but keeps the reference and mPosition. A new sequence must call
            // OpenWriteStream again, and must reset Position if it should start at 0.
            if (mFileStream != null)
            {
                mFileStream.Close();
            }
        }
        
    }
}
