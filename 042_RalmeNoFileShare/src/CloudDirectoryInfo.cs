/*
 * Treats a path inside one cloud container as a folder, where folders exist only as the
 * "/"-separated prefixes of object names. The constructor trims and checks the path, splits off
 * the container name, and lists matching objects once. That listing fills two tables of immediate
 * child folder names and file names, each mapped to a full path that starts with the container
 * name. GetSubDirectories, GetFiles, CopyTo, MoveTo and Delete all work from those tables,
 * building fresh child objects from the stored paths and recursing into subfolders. Object names
 * may be stored with or without a leading slash, so folder lookups query both forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using com.mosso.cloudfiles;
using com.mosso.cloudfiles.domain;
using Ralmeno.FSDL.Common;

namespace RalmeNo.FileShare
{
    public class CloudDirectoryInfo : BasicDirectoryInfo
    {
        /// <summary>
        /// Store-level connection, the same object as mCloudConn.Conn, used for listing and
        /// deleting objects.
        /// </summary>
        Connection mConn;
        CloudConnection mCloudConn;
        
        private string mName = string.Empty;
        private string mFullName = string.Empty;
        private string mRelativePath = string.Empty;
        /// <summary>
        /// True when the path names the container itself rather than a folder inside it; it selects
        /// the branch taken in Exists, CopyTo, MoveTo and Delete.
        /// </summary>
        private bool isContainer;
        /// <summary>
        /// Maps child folder name to full path. It is filled by the constructor and
        /// CreateSubDirectory, cleared by Delete, and not reloaded otherwise.
        /// </summary>
        private Hashtable mSubDirs = new Hashtable();
        /// <summary>
        /// Maps file name below this folder to full path; it has the same lifetime as mSubDirs.
        /// </summary>
        private Hashtable mFiles = new Hashtable();
        /// <summary>
        /// Snapshot of Exists taken at the end of construction; CopyTo, MoveTo and Delete test this
        /// value, not the live Exists.
        /// </summary>
        private bool mExist;
        private string mContainerName = string.Empty;
        private static AveConLogger mLog = AveConLogger.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        public override string Name
        {
            get { return mName; }
        }

        public override string FullName
        {
            get { return mFullName; }
        }

        /// <summary>
        /// Queries the store on every read. For the container it is true when the lookup does not
        /// throw; for a folder it is true when any object lies under it.
        /// </summary>
        public override bool Exists
        {
            get 
            {
                if (isContainer)
                {
                    try
                    {
                        mConn.GetContainerInformation(mContainerName);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    return FolderExist(mRelativePath);
                }
            }
        }

        public override BasicConnection Conn
        {
            get { return mCloudConn; }
        }

        public string ContainerName
        {
            get { return mContainerName; }
        }

        public override bool IsSystem
        {
            get
            {
                return false;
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

        /// <summary>
        /// Example with container docs: the path \docs\a\b\ becomes /docs/a/b/ and is trimmed to
        /// docs/a/b. It passes the container check and leaves mRelativePath a/b, mName b and
        /// mFullName docs/a/b, and the two listings then use the prefixes a/b/ and /a/b/.
        /// </summary>
        public CloudDirectoryInfo(string path, CloudConnection conn)
        {
            string containerName = CloudUtility.CovertToCloudPath(conn.ContainerName);
            path = CloudUtility.CovertToCloudPath(path);
            if (string.IsNullOrEmpty(containerName) || conn == null || string.IsNullOrEmpty(path))
            {
                throw new Exception("Some parameter is null");
            }
            // Rejects paths shorter than the container name, measured before the slashes are
            // trimmed.
            if (containerName.Length > path.Length)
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
            // Container names are compared case-insensitively; mContainerName keeps the
            // connection's spelling while mFullName keeps the caller's.
            if (!path.Substring(0, containerName.Length).Equals(containerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }
            mContainerName = containerName;
            mConn = (Connection)conn.Conn;
            mCloudConn = conn;
            mRelativePath = path.Substring(containerName.Length);
            if (!string.IsNullOrEmpty(mRelativePath))
            {
                // Requires a "/" right after the container name, so with container docs a path
                // such as docsold/a is rejected instead of being read as inside docs.
                if (!mRelativePath.StartsWith("/"))
                {
                    throw new Exception("Some parameter is illegal.");
                }
                mRelativePath = mRelativePath.Substring(1);
            }
            // An empty remainder means the container itself, whose objects are all listed with no
            // prefix.
            if (string.IsNullOrEmpty(mRelativePath))
            {
                mName = containerName;
                mFullName = containerName;
                isContainer = true;
                GetContainerSubObjects();
            }
            else
            {
                if (mRelativePath.Contains("/"))
                {
                    mName = mRelativePath.Substring(mRelativePath.LastIndexOf("/") + 1);
                }
                else
                {
                    mName = mRelativePath;
                }
                mFullName = path;

                // Both slash forms are listed and merged into the same tables, since an object may
                // be stored as a/b/x or as /a/b/x.
                GetSubObjects(mRelativePath + "/");
                GetSubObjects("/" + mRelativePath + "/");
            }
            mExist = Exists;
        }

        /// <summary>
        /// Lists objects whose names start with keyStr and cuts off the folder prefix, which is
        /// mRelativePath plus one character, or plus two when the name has a leading slash. For
        /// a/b, the name a/b/c/d.txt leaves c/d.txt and records subfolder c as docs/a/b/c, while
        /// /a/b/e.txt leaves e.txt and records a file. A name equal to the prefix itself leaves an
        /// empty string and is skipped.
        /// </summary>
        private void GetSubObjects(string keyStr)
        {
            Dictionary<GetItemListParameters, string> paramitem = new Dictionary<GetItemListParameters, string>();
            paramitem.Add(GetItemListParameters.PREFIX, keyStr);

            List<string> subitems = mConn.GetContainerItemList(mContainerName, paramitem);
            string tmp = string.Empty;
            foreach (var item in subitems)
            {
                try
                {
                    if (item.StartsWith("/"))
                    {
                        tmp = item.Substring(mRelativePath.Length + 2);
                    }
                    else
                    {
                        tmp = item.Substring(mRelativePath.Length + 1);
                    }
                    if (string.IsNullOrEmpty(tmp))
                    {
                        continue;
                    }

                    if (tmp.Contains("/"))
                    {
                        tmp = tmp.Substring(0, tmp.IndexOf("/"));
                        if (!mSubDirs.ContainsKey(tmp))
                        {
                            mSubDirs.Add(tmp, mFullName + "/" + tmp);
                        }
                    }
                    else
                    {
                        // Hashtable.Add throws on a duplicate key, as when a file exists under
                        // both slash forms; the catch below swallows it, so the first name listed
                        // is kept.
                        mFiles.Add(tmp, mFullName + "/" + tmp);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Lists every object in the container and keeps only the first path segment after one
        /// optional leading slash. x.txt or /x.txt is recorded as a file, and x/y.txt or /x/y.txt
        /// adds subfolder x.
        /// </summary>
        private void GetContainerSubObjects()
        {
            List<string> subitems = mConn.GetContainerItemList(mContainerName);
            string tmp = string.Empty;
            foreach (var item in subitems)
            {
                try
                {
                    if (item.StartsWith("/"))
                    {
                        tmp = item.Substring(1);
                    }
                    else
                    {
                        tmp = item.Substring(0);
                    }
                    if (!tmp.Contains("/"))
                    {
                        mFiles.Add(tmp, mFullName + "/" + tmp);
                    }
                    else
                    {
                        tmp = tmp.Substring(0, tmp.IndexOf("/"));
                        if (!mSubDirs.ContainsKey(tmp))
                        {
                            mSubDirs.Add(tmp, mFullName + "/" + tmp);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Strips slashes at both ends, then reports true if any object name starts with the folder
        /// path plus "/", with or without a leading slash. A folder with nothing stored under it
        /// counts as absent.
        /// </summary>
        private bool FolderExist(string targetFolderName)
        {
            targetFolderName = CloudUtility.CovertToCloudPath(targetFolderName);
            if (targetFolderName.EndsWith("/"))
            {
                targetFolderName = targetFolderName.Substring(0, targetFolderName.Length - 1);
            }
            if (targetFolderName.StartsWith("/"))
            {
                targetFolderName = targetFolderName.Substring(1);
            }
            Dictionary<GetItemListParameters, string> paramitem = new Dictionary<GetItemListParameters, string>();
            paramitem.Add(GetItemListParameters.PREFIX, targetFolderName + "/");
            List<string> items = mConn.GetContainerItemList(mContainerName, paramitem);
            // The slash-prefixed form is queried only when the plain form found nothing.
            if (items.Count == 0)
            {
                paramitem[GetItemListParameters.PREFIX] = "/" + targetFolderName + "/";
                items = mConn.GetContainerItemList(mContainerName, paramitem);
            }
            if (items.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts a single folder name trimmed of outer slashes; a nested name such as a/b is
        /// rejected. Nothing is written to the store. If no object yet lies under the name, it is
        /// only added to mSubDirs, so GetSubDirectories lists it, while the returned object reports
        /// Exists as false until something is stored beneath it.
        /// </summary>
        public override BasicDirectoryInfo CreateSubDirectory(string path)
        {
            path = CloudUtility.CovertToCloudPath(path);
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
            // For the container mRelativePath is empty, giving /name, which FolderExist trims back
            // to name.
            if (FolderExist(mRelativePath + "/" + path))
            {
                CloudDirectoryInfo info = new CloudDirectoryInfo(mFullName + "/" + path, mCloudConn);
                return info;
            }
            else
            {
                if (!mSubDirs.ContainsKey(path))
                {
                    mSubDirs.Add(path, mFullName + "/" + path);
                }
                CloudDirectoryInfo subInfo = new CloudDirectoryInfo(mFullName + "/" + path, mCloudConn);
                return subInfo;
            }
        }

        /// <summary>
        /// Each child is rebuilt from its stored full path, which lists the store again; a child
        /// that fails to build is logged and left out.
        /// </summary>
        public override Hashtable GetSubDirectories()
        {
            Hashtable coll = new Hashtable();
            CloudDirectoryInfo tmp;
            foreach (DictionaryEntry de in mSubDirs)
            {
                try
                {
                    tmp = new CloudDirectoryInfo(de.Value.ToString(), mCloudConn);
                    coll.Add(de.Key.ToString(), tmp);
                }
                catch (Exception e)
                {
                    mLog.Log(JallaZa.Error,"CloudFileOperation01037",new object[]{e.ToString()});
                }
            }
            return coll;
        }
        /// <summary>
        /// Each file object is built from its stored full path, which looks the object up; failures
        /// are logged and the file is left out.
        /// </summary>
        public override Hashtable GetFiles()
        {
            Hashtable coll = new Hashtable();
            CloudFileInfo tmp;
            foreach (DictionaryEntry de in mFiles)
            {
                try
                {
                    tmp = new CloudFileInfo(mCloudConn, de.Value.ToString());
                    coll.Add(de.Key.ToString(), tmp);
                }
                catch (Exception e)
                {
                    mLog.Log(JallaZa.Error,"CloudFileOperation01055",new object[]{e.ToString()});
                }
            }
            return coll;
        }

        /// <summary>
        /// Copies every cached file with overwrite on and recurses into each cached subfolder,
        /// targeting destDirName/name for each. The destination must begin with this container's
        /// name followed by a folder path, so other containers are rejected. A destination that is
        /// only the container, a container-level source, or a source absent at construction each
        /// make the call return without copying. Failures on single items are ignored.
        /// </summary>
        public override void CopyTo(string destDirName)
        {
            if (isContainer)
            {
                return;
            }
            if (string.IsNullOrEmpty(destDirName))
            {
                throw new Exception("Some parameter is null");
            }
            if (!mExist)
            {
                return;
            }
            destDirName = CloudUtility.CovertToCloudPath(destDirName);
            if (destDirName.StartsWith("/"))
            {
                destDirName = destDirName.Substring(1);
            }
            if (destDirName.EndsWith("/"))
            {
                destDirName = destDirName.Substring(0, destDirName.Length - 1);
            }

            if (mContainerName.Length > destDirName.Length)
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (!destDirName.Substring(0, mContainerName.Length).Equals(mContainerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }
            destDirName = destDirName.Substring(mContainerName.Length);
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
            // Stops a folder from being copied into itself or below itself: for a/b, the
            // destinations a/b and a/b/c return here, while a/bc leaves tmp as c and goes ahead.
            if (destDirName.StartsWith(mRelativePath))
            {
                string tmp = destDirName.Substring(mRelativePath.Length);
                if (tmp.StartsWith("/") || string.IsNullOrEmpty(tmp))
                {
                    return;
                }
            }
            CloudFileInfo info;
            foreach (DictionaryEntry de in mFiles)
            {
                try
                {
                    info = new CloudFileInfo(mCloudConn, de.Value.ToString());
                    if (info.Exists)
                    {
                        // The target is the full container-prefixed path that CloudFileInfo.CopyTo
                        // parses, for example docs/x/e.txt.
                        info.CopyTo(mContainerName + "/" + destDirName + "/" + de.Key.ToString(), true);
                    }
                }
                catch
                {
                }
            }
            CloudDirectoryInfo subInfo;
            foreach (DictionaryEntry s in mSubDirs)
            {
                try
                {
                    subInfo = new CloudDirectoryInfo(s.Value.ToString(), mCloudConn);
                    subInfo.CopyTo(mContainerName + "/" + destDirName + "/" + subInfo.mName);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Works like CopyTo, but subfolders are moved recursively and this folder is deleted at
        /// the end, only if no item failed to copy.
        /// </summary>
        public override void MoveTo(string destDirName)
        {
            if (isContainer)
            {
                return;
            }
            if (string.IsNullOrEmpty(destDirName))
            {
                throw new Exception("Some parameter is null");
            }
            if (!mExist)
            {
                return;
            }
            destDirName = CloudUtility.CovertToCloudPath(destDirName);
            if (destDirName.StartsWith("/"))
            {
                destDirName = destDirName.Substring(1);
            }
            if (destDirName.EndsWith("/"))
            {
                destDirName = destDirName.Substring(0, destDirName.Length - 1);
            }
            if (mContainerName.Length > destDirName.Length)
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (!destDirName.Substring(0, mContainerName.Length).Equals(mContainerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }
            destDirName = destDirName.Substring(mContainerName.Length);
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
                string tmp = destDirName.Substring(mRelativePath.Length);
                if (tmp.StartsWith("/") || string.IsNullOrEmpty(tmp))
                {
                    return;
                }
            }
            bool failed = false;
            CloudFileInfo info;
            foreach (DictionaryEntry de in mFiles)
            {
                try
                {
                    info = new CloudFileInfo(mCloudConn, de.Value.ToString());
                    if (info.Exists)
                    {
                        info.CopyTo(mContainerName + "/" + destDirName + "/" + de.Key.ToString(), true);
                    }
                    else
                    {
                        // A cached file that is no longer in the store counts as a failure, which
                        // keeps this folder from being deleted.
                        failed = true;
                    }
                }
                catch
                {
                    failed = true;
                }
            }
            CloudDirectoryInfo subInfo;
            foreach (DictionaryEntry s in mSubDirs)
            {
                try
                {
                    subInfo = new CloudDirectoryInfo(s.Value.ToString(), mCloudConn);
                    subInfo.MoveTo(mContainerName + "/" + destDirName + "/" + subInfo.mName);
                    // A child clears mExist only in its own Delete, so a child still marked as
                    // existing did not finish moving.
                    if (subInfo.mExist)
                    {
                        failed = true;
                    }
                }
                catch
                {
                    failed = true;
                }
            }
            if (!failed)
            {
                Delete();
            }
        }

        /// <summary>
        /// Does nothing if the folder was absent at construction. Afterwards both tables are
        /// cleared and mExist is false, so later CopyTo, MoveTo and Delete calls on this object
        /// return at once.
        /// </summary>
        public override void Delete()
        {
            if (!mExist)
            {
                return;
            }
            if (isContainer)
            {
                // The container branch lists the store afresh and deletes each object, ignoring
                // failures on single objects, before removing the container.
                List<string> names = mConn.GetContainerItemList(mContainerName);
                foreach (string name in names)
                {
                    try
                    {
                        mConn.DeleteStorageItem(mContainerName, name);
                    }
                    catch
                    {
                    }
                }
                mConn.DeleteContainer(mContainerName);
            }
            else
            {
                // Only files cached at construction are removed. The cache key does not record
                // whether the stored name had a leading slash, so both forms are tried and the one
                // that fails is ignored.
                foreach (DictionaryEntry de in mFiles)
                {
                    try
                    {
                        mConn.DeleteStorageItem(mContainerName, mRelativePath + "/" + de.Key.ToString());
                    }
                    catch
                    {
                    }
                    try
                    {
                        mConn.DeleteStorageItem(mContainerName, "/" + mRelativePath + "/" + de.Key.ToString());
                    }
                    catch
                    {
                    }

                }
                CloudDirectoryInfo subInfo;
                // Subfolders are rebuilt from their stored paths and deleted recursively, each
                // with its own cached tables.
                foreach (DictionaryEntry s in mSubDirs)
                {
                    try
                    {
                        subInfo = new CloudDirectoryInfo(s.Value.ToString(), mCloudConn);
                        subInfo.Delete();
                    }
                    catch
                    {
                    }
                }
            }
            mSubDirs.Clear();
            mFiles.Clear();
            mExist = false;
        }

        public override void Refresh()
        {
        }

        public override void Create()
        {
        }
    }
}
