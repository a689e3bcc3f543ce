/*
 * Represents one object in the connection's container, addressed by a path that begins with the
 * container name. The constructor turns the path into the object name inside the container, checks
 * existence, and derives the file name and parent path. Content is written either in one call
 * through Create, or as an upload opened by OpenWriteStream, fed by Write and finished by EndWrite
 * on the shared DLConnection, which holds a single upload stream. CopyTo and MoveTo stream the
 * source object into a new object in the same container through that same sequence. The
 * mHasEndWrite flag keeps a finished upload from being closed twice.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;
using System.Collections;

using com.mosso.cloudfiles;
using Ralmeno.FSDL.Common;
using com.mosso.cloudfiles.domain;
using System.Collections.Generic;

namespace RalmeNo.FileShare
{
    public class CloudFileInfo : BasicFileInfo
    {
        /// <summary>
        /// Cast from CloudConnection.Conn; it carries the upload stream used by OpenWriteStream,
        /// Write, EndWrite, CopyTo and MoveTo.
        /// </summary>
        DLConnection mConn;
        CloudConnection mCloudConn;

        private string mName = string.Empty;
        private string mFullName = string.Empty;
        private string mContainerName = string.Empty;
        /// <summary>
        /// Object name inside the container, without the container name and without a leading
        /// slash.
        /// </summary>
        private string mRelativePath = string.Empty;
        private string mDirectoryPath = string.Empty;
        /// <summary>
        /// Set at construction from Exists, set true by Create and false by Delete; Create tests it
        /// to honour overwrite.
        /// </summary>
        private bool mExist;
        private static AveConLogger mLog = AveConLogger.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);       
        /// <summary>
        /// Last downloaded object. Its stream is closed by CopyTo, MoveTo and ReadAllBytes, but
        /// left to the caller after ReadStream.
        /// </summary>
        private StorageItem mItem;
        private StorageItemInformation mItemInfo;
        private StringBuilder mOutString = new StringBuilder();
        /// <summary>
        /// True once the current upload has been finished by EndWrite; Write and the start of each
        /// copy reset it to false.
        /// </summary>
        private bool mHasEndWrite;
        private List<byte[]> mBufferList = new List<byte[]>();

        public override string Name
        {
            get { return mName; }
        }

        public override string FullName
        {
            get { return mFullName; }
        }

        public override bool IsSystem
        {
            get { return false; }
        }

        /// <summary>
        /// The first successful lookup is cached in mItemInfo, after which this returns true
        /// without querying the store until Delete clears the cache. A lookup that throws gives
        /// false.
        /// </summary>
        public override bool Exists
        {
            get 
            {
                try
                {
                    if (mItemInfo == null)
                    {
                        mItemInfo = mConn.GetStorageItemInformation(mContainerName, mRelativePath);
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads ContentLength from the same cached information, so it reflects the object as first
        /// looked up; any failure, including a missing object, yields 0.
        /// </summary>
        public override long Length
        {
            get
            {
                try
                {
                    if (mItemInfo == null)
                    {
                        mItemInfo = mConn.GetStorageItemInformation(mContainerName, mRelativePath);
                    }
                    return long.Parse(mItemInfo.ContentLength);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public string ContainerName
        {
            get { return mContainerName; }
        }

        public override string DierctoryFullPath
        {
            get { return mDirectoryPath; }
        }

        public override BasicConnection Conn
        {
            get { return mCloudConn; }
        }

        /// <summary>
        /// Returns the text after the last dot: report.tar.gz gives gz, and a name with no dot
        /// gives an empty string.
        /// </summary>
        public override string Extension
        {
            get 
            {
                if (mName.Contains("."))
                {
                    return mName.Substring(mName.LastIndexOf(".") + 1);
                }
                else
                {
                    return string.Empty;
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

        /// <summary>
        /// Example with container docs: docs\a\f.txt becomes docs/a/f.txt, giving mRelativePath
        /// a/f.txt, mName f.txt, mDirectoryPath docs/a and mFullName docs/a/f.txt. A path naming
        /// only the container, such as docs or docs/, is rejected because no object name remains.
        /// </summary>
        public CloudFileInfo(CloudConnection conn, string path)
        {
            path = CloudUtility.CovertToCloudPath(path);
            string containerName = CloudUtility.CovertToCloudPath(conn.ContainerName);
            if (conn == null || string.IsNullOrEmpty(containerName))
            {
                throw new Exception("Some parameter is null");  
            }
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
            // The container prefix is compared case-insensitively and must be followed by a "/",
            // as checked below.
            if (!path.Substring(0,containerName.Length).Equals(containerName,StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }
            mConn = (DLConnection)conn.Conn;
            mCloudConn = conn;
            mContainerName = containerName;
            mRelativePath = path.Substring(containerName.Length);
            if (!string.IsNullOrEmpty(mRelativePath))
            {
                if (!mRelativePath.StartsWith("/"))
                {
                    throw new Exception("Some parameter is illegal.");
                }
                mRelativePath = mRelativePath.Substring(1);
                if (string.IsNullOrEmpty(mRelativePath))
                {
                    throw new Exception("Some parameter is illegal.");
                }
            }
            else
            {
                throw new Exception("Some parameter is illegal.");
            }
            // One store lookup; Exists needs only the container and relative path, which are
            // already set.
            mExist = Exists;
            if (path.Contains("/"))
            {
                mName = path.Substring(path.LastIndexOf("/") + 1);
                mDirectoryPath = path.Substring(0, path.LastIndexOf("/"));
                mFullName = path;
            }
            else
            {
                mName = path;
                mDirectoryPath = mContainerName;
                mFullName = path;
            }
        }

        /// <summary>
        /// Uploads the whole stream to this object's name. With overwrite false and the object
        /// present, the call returns without uploading.
        /// </summary>
        public override void Create(Stream fileStream, bool overwrite)
        {
            if (fileStream == null)
            {
                throw new Exception("Some parameter is null");
            }
            if (!overwrite && mExist)
            {
                return;
            }
            mConn.PutStorageItem(mContainerName, fileStream, mRelativePath);
            mHasEndWrite = false;
            mExist = true;
        }
        /// <summary>
        /// An empty buffer is rejected like a null one; the bytes are wrapped in a MemoryStream and
        /// uploaded the same way.
        /// </summary>
        public override void Create(byte[] buffer, bool overwrite)
        {
            if (buffer == null || buffer.Length == 0)
            {
                throw new Exception("Some parameter is null");
            }
            if (!overwrite && mExist)
            {
                return;
            }

            Stream stream = new MemoryStream(buffer);
            mConn.PutStorageItem(mContainerName, stream, mRelativePath);
            mHasEndWrite = false;
            mExist = true;
        }

        /// <summary>
        /// The destination is normalized like the constructor's path: one leading slash is dropped,
        /// a trailing slash is rejected, and the container name plus a non-empty object name are
        /// required, so docs/x/f.txt becomes x/f.txt. Copies stay within this object's container,
        /// and a destination equal to the source, ignoring case, returns at once.
        /// </summary>
        public override void CopyTo(string destFileName, bool overwrite)
        {
            if (string.IsNullOrEmpty(destFileName))
            {
                throw new Exception("Some parameter is null");
            }
            destFileName = CloudUtility.CovertToCloudPath(destFileName);
            if (destFileName.StartsWith("/"))
            {
                destFileName = destFileName.Substring(1);
            }
            if (destFileName.EndsWith("/"))
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (mContainerName.Length > destFileName.Length)
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (!destFileName.Substring(0, mContainerName.Length).Equals(mContainerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }
            destFileName = destFileName.Substring(mContainerName.Length);
            if (!string.IsNullOrEmpty(destFileName))
            {
                if (!destFileName.StartsWith("/"))
                {
                    throw new Exception("Some parameter is illegal.");
                }
                destFileName = destFileName.Substring(1);
                if (string.IsNullOrEmpty(destFileName))
                {
                    throw new Exception("Some parameter is illegal.");
                }
            }
            else
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (mRelativePath.Equals(destFileName,StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            if (!overwrite)
            {
                // A lookup that succeeds means the destination exists, so without overwrite the
                // copy is skipped; a lookup that throws is taken as absent.
                try
                {
                    mConn.GetStorageItemInformation(mContainerName, destFileName);
                    return;
                }
                catch
                {
                }
            }
            // The source is fetched before the destination upload opens, so a missing source
            // throws without starting an upload. It is copied in 64 KB chunks. The finally block
            // closes the source and completes the upload only when every chunk was copied.
            bool copied = false;
            mItem = mConn.GetStorageItem(mContainerName, mRelativePath);
            try
            {
                mHasEndWrite = false;
                mConn.CreateOneItem(mContainerName, destFileName);
                
                byte[] buf = new byte[65536];
                int count = 0;
                do
                {
                    // Read returns 0 at the end of the source, which ends the loop.
                    count = mItem.ObjectStream.Read(buf, 0, buf.Length);
                    if (count > 0)
                    {
                        mConn.Write(buf, 0, count);
                    } 
                }
                while (count > 0);
                copied = true;

            }
            finally
            {
                mItem.ObjectStream.Close();
                if (copied && !mHasEndWrite)
                {
                    mConn.EndWrite();
                    // mHasEndWrite is false here, so this sets it to true, marking the upload as
                    // finished so that a later EndWrite on this object does nothing.
                    mHasEndWrite = mHasEndWrite == true ? false : true;
                }  
            }
        }

        /// <summary>
        /// Runs the same checks and chunked copy as CopyTo, then deletes the source. If the copy
        /// throws, the exception leaves through the finally block before Delete, so the source
        /// stays. An early return for an identical path, or for an existing destination without
        /// overwrite, also skips the delete.
        /// </summary>
        public override void MoveTo(string destFileName, bool overwrite)
        {
            if (string.IsNullOrEmpty(destFileName))
            {
                throw new Exception("Some parameter is null");
            }
            destFileName = CloudUtility.CovertToCloudPath(destFileName);
            if (destFileName.StartsWith("/"))
            {
                destFileName = destFileName.Substring(1);
            }
            if (destFileName.EndsWith("/"))
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (mContainerName.Length > destFileName.Length)
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (!destFileName.Substring(0, mContainerName.Length).Equals(mContainerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }
            destFileName = destFileName.Substring(mContainerName.Length);
            if (!string.IsNullOrEmpty(destFileName))
            {
                if (!destFileName.StartsWith("/"))
                {
                    throw new Exception("Some parameter is illegal.");
                }
                destFileName = destFileName.Substring(1);
                if (string.IsNullOrEmpty(destFileName))
                {
                    throw new Exception("Some parameter is illegal.");
                }
            }
            else
            {
                throw new Exception("Some parameter is illegal.");
            }
            if (mRelativePath.Equals(destFileName,StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            if (!overwrite)
            {
                try
                {
                    mConn.GetStorageItemInformation(mContainerName, destFileName);
                    return;
                }
                catch
                {
                }
            }
            bool copied = false;
            mItem = mConn.GetStorageItem(mContainerName, mRelativePath);
            try
            {
                mHasEndWrite = false;
                mConn.CreateOneItem(mContainerName, destFileName);

                byte[] buf = new byte[65536];
                int count = 0;
                do
                {
                    count = mItem.ObjectStream.Read(buf, 0, buf.Length);
                    if (count > 0)
                    {
                        mConn.Write(buf, 0, count);
                    }
                }
                while (count > 0);
                copied = true;

            }
            finally
            {
                mItem.ObjectStream.Close();
                if (copied && !mHasEndWrite)
                {
                    mConn.EndWrite();
                    mHasEndWrite = mHasEndWrite == true ? false : true;
                }                
            }
            Delete();
        }
        /// <summary>
        /// Store errors propagate to the caller. Clearing mItemInfo makes the next Exists query the
        /// store again.
        /// </summary>
        public override void Delete()
        {
            mConn.DeleteStorageItem(mContainerName, mRelativePath);
            mItemInfo = null;
            mExist = false;
        }

        /// <summary>
        /// Downloads the object and fills an array of the reported length, reading repeatedly
        /// because Read may return fewer bytes than asked. A read that returns nothing before the
        /// array is full throws EndOfStreamException. That and any other failure is logged as a
        /// warning and gives null.
        /// </summary>
        public override byte[] ReadAllBytes()
        {
            // Starts as Stream.Null so the finally block has a stream to close when the download
            // throws.
            Stream str = Stream.Null;
            try
            {
                mItem = mConn.GetStorageItem(mContainerName, mRelativePath);
                str = mItem.ObjectStream;
                byte[] data = new byte[str.Length];
                int readSize = 0;
                int count = 0;
                int left = (int)str.Length;
                while (readSize != str.Length)
                {
                    count = str.Read(data, readSize, left);
                    if (count <= 0)
                    {
                        throw new EndOfStreamException();
                    }
                    readSize += count;
                    left = (int)(str.Length - readSize);
                }
                return data;
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Warn,"CloudFileOperation00517",new object[]{e.ToString()});
                return null;
            }
            finally
            {
                str.Close();
            }
        }

        /// <summary>
        /// The caller owns the returned stream and must close it. Failures are logged and give
        /// null.
        /// </summary>
        public override Stream ReadStream()
        {
            try
            {
                mItem = mConn.GetStorageItem(mContainerName, mRelativePath);
                Stream resultStream = mItem.ObjectStream;
                return resultStream;
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Warn,"CloudFileOperation00536",new object[]{e.ToString()});
                return null;
            }
        }

        public override void Refresh()
        {
        }

        /// <summary>
        /// Starts the upload to this object's name; streamLength is not used. Call Write for each
        /// chunk and EndWrite once at the end.
        /// </summary>
        public override void OpenWriteStream(long streamLength)
        {
            mConn.CreateOneItem(mContainerName, mRelativePath);
        }

        /// <summary>
        /// Resets the finished flag so that the following EndWrite completes this upload.
        /// </summary>
        public override void Write(byte[] buffer,int offset, int count)
        {
            mHasEndWrite = false;
            mConn.Write(buffer, offset, count);
        }

        /// <summary>
        /// Only the first call after writing finishes the upload. If the store rejects it, the
        /// exception propagates and the flag stays false.
        /// </summary>
        public override void EndWrite()
        {
            if (!mHasEndWrite)
            {
                mConn.EndWrite();
                mHasEndWrite = mHasEndWrite == true ? false : true;
            }      
        }
    }
}
