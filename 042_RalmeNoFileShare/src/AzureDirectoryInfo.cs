/*
 * Presents a blob-storage container, or a slash-separated name prefix inside it, as a directory.
 * The constructor normalizes the path, checks that it starts with the connection's container, and
 * lists blobs once through ListFileAndSubDir into two Hashtables, mFiles and mSubDirs. Both tables
 * are keyed by name relative to this directory and hold a container-qualified path. Later
 * operations work from that listing: GetFiles and GetSubDirectories build fresh AzureFileInfo and
 * AzureDirectoryInfo objects from it, Delete removes the listed blobs and recurses, and CopyTo and
 * MoveTo copy each file through AzureFileInfo.CopyTo and recurse, with MoveTo calling Delete at
 * the end. Existence is decided by that single listing and is not read again afterwards.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Ralmeno.FSDL.Common;
using RalmeNo.FileShare.AzureClient;

namespace RalmeNo.FileShare
{
    public class AzureDirectoryInfo : BasicDirectoryInfo
    {
        /// <summary>
        /// Returns the wrapping AzureConnection passed to the constructor, not the
        /// DLAzureConnection used for the blob calls.
        /// </summary>
        public override BasicConnection Conn
        {
            get
            {
                return mAzureConn;
            }
        }
        public string ContainerName
        {
            get { return mContainerName; }
        }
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
            get { return mExist; }
        }

        /// <summary>
        /// Metadata and security information are not available for blob directories; reading either
        /// property throws NotSupportedException.
        /// </summary>
        public override Hashtable MetaInfo
        {
            get { throw new NotSupportedException(); }
        }

        public override Hashtable SecurityInfo
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override bool IsSystem
        {
            get { return false; }
        }

        public override void Create()
        {

        }

        /// <summary>
        /// Name is the last path segment, or the container name when this instance is the container
        /// itself; FullName is the container-qualified path with no leading or trailing slash.
        /// </summary>
        private string mName = string.Empty;
        private string mFullName = string.Empty;
        /// <summary>
        /// Path below the container with no leading or trailing slash, empty for the container
        /// itself; it is also the blob-name prefix used when listing and deleting.
        /// </summary>
        private string mRelativePath = string.Empty;
        /// <summary>
        /// Both tables map a name relative to this directory to a path that begins with the
        /// container name, as filled by ListFileAndSubDir.
        /// </summary>
        private Hashtable mSubDirs = new Hashtable();
        private Hashtable mFiles = new Hashtable();
        private string mContainerName = string.Empty;
        // Connection
        private DLAzureConnection mConn;
        private AzureConnection mAzureConn;
        private BlobContainer mContainer;
        /// <summary>
        /// True when the path names only the container; Delete then removes the whole container,
        /// while CopyTo and MoveTo do nothing.
        /// </summary>
        private bool isContainer = false;
        /// <summary>
        /// Set by ListFileAndSubDir and cleared by Delete; no other member changes it.
        /// </summary>
        private bool mExist = false;

        private static AveConLogger mLog = AveConLogger.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructor
        /// </summary>
        public AzureDirectoryInfo(string path, AzureConnection conn)
        {
            // With conn.ContainerName "docs" and path "\docs\a\b\", the path becomes "/docs/a/b/"
            // and then "docs/a/b" after trimming. The prefix check passes, mRelativePath becomes
            // "a/b", Name "b" and FullName "docs/a/b", and blobs are listed under "a/b/".
            string container = AzureUtility.CovertToCloudPath(conn.ContainerName);
            path = AzureUtility.CovertToCloudPath(path);
            if (string.IsNullOrEmpty(container) || conn == null || string.IsNullOrEmpty(path))
            {
                throw new Exception("Some parameter is null");
            }

            if (container.Length > path.Length)
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (path.StartsWith("/"))
            {
                path = path.Substring(1);
            }
            if (path.EndsWith("/"))
            {
                path = path.Substring(0, path.Length - 1);
            }

            // The container match ignores case, but the stored names keep the connection's
            // spelling of the container.
            if (!path.Substring(0, container.Length).Equals(container, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }


            mContainerName = container;
            mConn = (DLAzureConnection)conn.Conn;
            mAzureConn = conn;
            mContainer = mConn.GetBlobContainer(container);
            // The remainder must be empty or begin with a slash, so "docsx/a" is rejected instead
            // of being read as a folder "x/a" of "docs".
            this.mRelativePath = path.Substring(container.Length);

            if (!string.IsNullOrEmpty(mRelativePath))
            {
                if (!mRelativePath.StartsWith("/"))
                {
                    throw new Exception("Some parameter is illegal.");
                }

                mRelativePath = mRelativePath.Substring(1);
            }


            // The container lists every blob with an empty prefix; a folder lists with "relative/"
            // so that "a/b" does not also pick up blobs under "a/bc".
            if (string.IsNullOrEmpty(mRelativePath))
            {
                this.mName = container;
                this.mFullName = container;
                this.isContainer = true;
                this.ListFileAndSubDir(string.Empty, string.Empty, true);
            }
            else
            {
                if (mRelativePath.Contains("/"))
                {
                    this.mName = mRelativePath.Substring(mRelativePath.LastIndexOf("/") + 1);

                }
                else
                {
                    this.mName = mRelativePath;
                }

                this.mFullName = path;
                this.ListFileAndSubDir(mRelativePath + "/", mRelativePath + "/", false);


            }
        }

        /// <summary>
        /// Accepts a single name segment after slash conversion and trimming. The name is recorded
        /// in mSubDirs and a new instance is built for FullName/name. No blob is written, so that
        /// instance reports Exists only if blobs are already stored under that prefix.
        /// </summary>
        public override BasicDirectoryInfo CreateSubDirectory(string path)
        {
            path = AzureUtility.CovertToCloudPath(path);
            if (string.IsNullOrEmpty(path))
            {
                throw new Exception("Some parameter is null");
            }
            if (path.StartsWith("/"))
            {
                path = path.Substring(1);
            }
            if (path.EndsWith("/"))
            {
                path = path.Substring(0, path.Length - 1);
            }

            if (path.Contains("/"))
            {
                throw new Exception("Some parameter is illegal.");
            }

            // An existing entry keeps its value; Hashtable.Add would throw on a duplicate key.
            if (!mSubDirs.ContainsKey(path))
            {
                mSubDirs.Add(path, mFullName + "/" + path);
            }
            AzureDirectoryInfo azureDir = new AzureDirectoryInfo(mFullName + "/" + path, mAzureConn);
            return azureDir;
        }


        /// <summary>
        /// Each call builds a new AzureDirectoryInfo per entry, and each of those lists its own
        /// prefix from storage, so the cost grows with the number of sub-directories.
        /// </summary>
        public override Hashtable GetSubDirectories()
        {
            Hashtable result = new Hashtable();
            foreach (DictionaryEntry kv in mSubDirs)
            {
                AzureDirectoryInfo azureDir = new AzureDirectoryInfo(kv.Value.ToString(), mAzureConn);
                result.Add(kv.Key.ToString(), azureDir);
            }

            return result;
        }

        /// <summary>
        /// Each entry becomes a new AzureFileInfo, whose constructor fetches that blob's
        /// properties.
        /// </summary>
        public override Hashtable GetFiles()
        {
            Hashtable result = new Hashtable();
            foreach (DictionaryEntry kv in mFiles)
            {
                AzureFileInfo azurefile = new AzureFileInfo(mAzureConn, kv.Value.ToString());
                result.Add(kv.Key.ToString(), azurefile);
            }

            return result;
        }

        /// <summary>
        /// Fills mFiles and mSubDirs from one listing and then sets mExist. dirPath is the prefix
        /// cut from each returned name to form the table key, and blobPrefix is the listing prefix,
        /// which is cleared for the container. Items come back either as BlobProperties, for blobs,
        /// or as strings, which are taken as sub-directory prefixes.
        /// </summary>
        private void ListFileAndSubDir(string dirPath, string blobPrefix, bool isContainer)
        {
            try
            {
                if (string.IsNullOrEmpty(blobPrefix) || isContainer)
                {
                    blobPrefix = "";
                }
                System.Collections.Generic.IEnumerable<Object> items = mContainer.ListBlobs(blobPrefix, true);
                foreach (Object item in items)
                {
                    //List file
                    if (item is BlobProperties)
                    {
                        // With dirPath "a/b/", a blob "a/b/c.txt" is stored under key "c.txt" with
                        // value "docs/a/b/c.txt"; an empty relative name is skipped.
                        BlobProperties file = item as BlobProperties;
                        string absoluteName = file.Name;
                        string relativeName = GetSubString(absoluteName, dirPath);
                        if (!string.IsNullOrEmpty(relativeName))
                        {
                            mFiles.Add(relativeName, mContainerName + "/" + absoluteName);
                        }
                    }
                    // List sub dir
                    else if (item is string)
                    {
                        string direAbsoluteName = item as string;
                        // With dirPath "a/b/", the prefix "a/b/d/" yields "d/". After the trailing
                        // slashes are trimmed, it becomes key "d" with value "docs/a/b/d".
                        string subFolderName = GetSubString(direAbsoluteName, dirPath);
                        if (!string.IsNullOrEmpty(subFolderName))
                        {
                            Regex ContinuousDelimiterRegex = new Regex(@"^/+$");
                            // A relative name made only of slashes, as from "a/b//", is not kept
                            // as a folder. The recursive call lists under that longer prefix with
                            // the same dirPath, so whatever lies beneath is added to these same
                            // tables.
                            if (ContinuousDelimiterRegex.IsMatch(subFolderName))
                            {
                                // Discard the subdir name "///" or/"////" or "/////" , so use this toolkit:
                                ListFileAndSubDir(dirPath, direAbsoluteName, false);
                            }
                            else
                            {
                                direAbsoluteName = direAbsoluteName.TrimEnd(new char[] { '/' });
                                subFolderName = subFolderName.TrimEnd(new char[] { '/' });
                                // Hashtable.Add throws on a duplicate key, and the catch below
                                // then marks the directory as not existing.
                                mSubDirs.Add(subFolderName, mContainerName + "/" + direAbsoluteName);
                            }
                        }
                    }

                }

                // A folder exists only if the listing returned at least one file or sub-directory;
                // a container counts as existing once listing succeeds, even when it is empty.
                if (!isContainer)
                {
                    if (mSubDirs.Count > 0 || mFiles.Count > 0)
                    {
                        mExist = true;
                    }
                    else
                    {
                        mExist = false;
                    }
                }
                else
                {
                    mExist = true;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including one from the listing call, leaves the directory marked
                // absent and logs a warning; entries added before the failure stay in the tables.
                this.mExist = false;
                mLog.Log(JallaZa.Warn, "AzureFileOperation00923", ex.Message);
            }
        }

        /// <summary>
        /// Drops the first prefix.Length characters of fullString without checking that they equal
        /// prefix. For ("a/b/c.txt", "a/b/") it returns "c.txt". A name as long as the prefix, a
        /// shorter one, or a null or empty one gives an empty string, which callers skip.
        /// </summary>
        private string GetSubString(string fullString, string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                prefix = "";
            }
            if (!string.IsNullOrEmpty(fullString))
            {
                if (fullString.Length >= prefix.Length)
                {
                    return fullString.Substring(prefix.Length);
                }
                else
                {
                    mLog.Log(JallaZa.Warn, "AzureFileOperation01003", "The blob name is shorter than prefxi, blob name: {0}, prefix: {1}.");
                }
            }
            else
            {
                mLog.Log(JallaZa.Warn, "AzureFileOperation01003", "The blob name is null, prefix is: " + prefix);
            }

            return string.Empty;
        }

        private void ProcessContinuousDelimiter(string prefix)
        {
        }

        /// <summary>
        /// Does nothing when the listing found nothing. A container is removed as a whole. A folder
        /// deletes each listed blob by mRelativePath + "/" + key, then builds and deletes each
        /// sub-directory, which lists and deletes its own contents. The tables are cleared
        /// afterwards, so a second call returns at once.
        /// </summary>
        public override void Delete()
        {
            if (!this.mExist)
            {
                return;
            }

            if (this.isContainer)
            {
                this.mContainer.DeleteContainer();
            }
            else
            {
                foreach (DictionaryEntry kv in mFiles)
                {
                    this.mContainer.DeleteBlob(this.mRelativePath + "/" + kv.Key.ToString());
                }
                foreach (DictionaryEntry kv in mSubDirs)
                {
                    AzureDirectoryInfo subDir = new AzureDirectoryInfo(kv.Value.ToString(), mAzureConn);
                    subDir.Delete();
                }
            }
            this.mSubDirs.Clear();
            this.mFiles.Clear();
            this.mExist = false;
        }

        /// <summary>
        /// Move the directory and all its files and dirs to the new place
        /// </summary>
        /// <param name="destDirName"></param>
        public override void MoveTo(string destDirName)
        {
            // Returns without error for a container, for a directory that does not exist, and when
            // the destination is the container alone; an empty name throws.
            if (isContainer)
            {
                return;
            }
            if (string.IsNullOrEmpty(destDirName))
            {
                throw new Exception("Some parameter is null");
            }

            if (!this.mExist)
            {
                return;
            }

            // The destination is normalized and checked the same way as in the constructor,
            // leaving destDirName as the path below the container.
            destDirName = AzureUtility.CovertToCloudPath(destDirName);
            if (destDirName.StartsWith("/"))
            {
                destDirName = destDirName.Substring(1);
            }
            if (destDirName.EndsWith("/"))
            {
                destDirName = destDirName.Substring(0, destDirName.Length - 1);
            }

            if (this.mContainerName.Length > destDirName.Length)
            {
                throw new Exception("Some parameter is illegal.");
            }

            if (!destDirName.Substring(0, this.mContainerName.Length).Equals(this.mContainerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }

            destDirName = destDirName.Substring(this.mContainerName.Length);

            if (!string.IsNullOrEmpty(destDirName))
            {
                if (!destDirName.StartsWith("/"))
                {
                    throw new Exception("Some parameter is illegal.");
                }

                destDirName = destDirName.Substring(1);
            }
            else
            {
                return;
            }


            // Prevents a move into itself or below itself: with mRelativePath "a/b", both "a/b"
            // and "a/b/c" return, while "a/bc" leaves "c" and goes ahead.
            if (destDirName.StartsWith(mRelativePath))
            {
                string tmpPath = destDirName.Substring(mRelativePath.Length);
                if (tmpPath.StartsWith("/") || string.IsNullOrEmpty(tmpPath))
                {
                    return;
                }
            }

            // Files are copied with overwrite set to true, to "container/dest/key"; an entry whose
            // AzureFileInfo reports no blob is skipped.
            foreach (DictionaryEntry kv in mFiles)
            {
                AzureFileInfo file = new AzureFileInfo(mAzureConn, kv.Value.ToString());
                if (file.Exists)
                {
                    file.CopyTo(mContainerName + "/" + destDirName + "/" + kv.Key.ToString(), true);
                }
            }

            // Each sub-directory is moved into dest/<its Name>, which copies its contents and
            // deletes it before the next one starts.
            foreach (DictionaryEntry kv in mSubDirs)
            {
                AzureDirectoryInfo subDir = new AzureDirectoryInfo(kv.Value.ToString(), mAzureConn);
                subDir.MoveTo(mContainerName + "/" + destDirName + "/" + subDir.mName);
            }

            // Delete works from the tables filled at construction, so it removes what was listed
            // then.
            this.Delete();
            
        }

        /// <summary>
        /// Copy the directory and all its files and dirs to the new place
        /// </summary>
        /// <param name="destDirName"></param>
        public override void CopyTo(string destDirName)
        {
            // Applies the same checks and early returns as MoveTo and copies the same way, but
            // leaves the source in place.
            if (isContainer)
            {
                return;
            }

            if (string.IsNullOrEmpty(destDirName))
            {
                throw new Exception("Some parameter is null");
            }

            if (!this.mExist)
            {
                return;
            }

            destDirName = AzureUtility.CovertToCloudPath(destDirName);
            if (destDirName.StartsWith("/"))
            {
                destDirName = destDirName.Substring(1);
            }
            if (destDirName.EndsWith("/"))
            {
                destDirName = destDirName.Substring(0, destDirName.Length - 1);
            }

            if (this.mContainerName.Length > destDirName.Length)
            {
                throw new Exception("Some parameter is illegal.");
            }

            if (!destDirName.Substring(0, this.mContainerName.Length).Equals(this.mContainerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }

            destDirName = destDirName.Substring(this.mContainerName.Length);

            if (!string.IsNullOrEmpty(destDirName))
            {
                if (!destDirName.StartsWith("/"))
                {
                    throw new Exception("Some parameter is illegal.");
                }

                destDirName = destDirName.Substring(1);
            }
            else
            {
                return;
            }


            if (destDirName.StartsWith(mRelativePath))
            {
                string tmpPath = destDirName.Substring(mRelativePath.Length);
                if (tmpPath.StartsWith("/") || string.IsNullOrEmpty(tmpPath))
                {
                    return;
                }
            }


            foreach (DictionaryEntry kv in mFiles)
            {
                AzureFileInfo file = new AzureFileInfo(mAzureConn, kv.Value.ToString());
                if (file.Exists)
                {
                    file.CopyTo(mContainerName + "/" + destDirName + "/" + kv.Key.ToString(), true);
                }
            }

            // Recursion copies each sub-directory into dest/<its Name>, listing it again from
            // storage.
            foreach (DictionaryEntry kv in mSubDirs)
            {
                AzureDirectoryInfo subDir = new AzureDirectoryInfo(kv.Value.ToString(), mAzureConn);
                subDir.CopyTo(mContainerName + "/" + destDirName + "/" + subDir.mName);
            }
        }

        public override void Refresh()
        {

        }
    }
}
