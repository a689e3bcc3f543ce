/*
 * Presents one blob in the connection's container as a file. The constructor checks and splits a
 * container-qualified path, then reads the blob's properties once to set Exists and Length;
 * afterwards only Delete changes Exists. Whole uploads go through Create with a stream or a byte
 * array. Streamed uploads follow the order OpenWriteStream, any number of Write calls, then
 * EndWrite, with the upload state held by the shared DLAzureConnection. CopyTo and MoveTo stream
 * the blob to another name in the same container through that same upload path in 64 KiB chunks,
 * and MoveTo then deletes the source.
 */
using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using Ralmeno.FSDL.Common;
using RalmeNo.FileShare.AzureClient;

namespace RalmeNo.FileShare
{
    public class AzureFileInfo : BasicFileInfo
    {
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


        public override long Length
        {
            get { return mFileLen; }
        }


        public override String DierctoryFullPath
        {
            get { return mDirectoryPath; }
        }


        /// <summary>
        /// Returns the text after the last dot, without the dot. "a.tar.gz" gives "gz"; a name with
        /// no dot gives an empty string, and so does a name that ends in a dot.
        /// </summary>
        public override string Extension
        {
            get
            {
                if (mName.Contains("."))
                {
                    return mName.Substring(mName.LastIndexOf(".") + 1);
                }
                return string.Empty;
            }
        }

        public override bool IsSystem
        {
            get { return false; }
        }

        public override BasicConnection Conn
        {
            get { return this.mAzureConn; }
        }

        /// <summary>
        /// Metadata and security information are not available for blobs; reading either property
        /// throws NotSupportedException.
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

        /// <summary>
        /// Both are set once in the constructor from the blob properties; Delete clears mExist, and
        /// no other member changes either field.
        /// </summary>
        private bool mExist;
        private long mFileLen;
        private string mName = string.Empty;
        private string mFullName = string.Empty;
        /// <summary>
        /// mRelativePath is the blob name below the container; mDirectoryPath is the
        /// container-qualified parent path.
        /// </summary>
        private string mContainerName = string.Empty;
        private string mRelativePath = string.Empty;
        private string mDirectoryPath = string.Empty;
        /// <summary>
        /// Cleared by Write and by the copy methods and set after EndWrite, so the connection's
        /// EndWrite runs at most once per write session.
        /// </summary>
        bool mHasEndWrite;

        private DLAzureConnection mConn;
        private AzureConnection mAzureConn;
        private BlobContainer mContainer;

        /// <summary>
        /// With container "docs" and fullName "docs\a\b.txt", the path becomes "docs/a/b.txt",
        /// giving blob name "a/b.txt", Name "b.txt" and DirectoryFullPath "docs/a". "docs" or
        /// "docs/" leave no blob name and throw, and so does "docsx/b.txt".
        /// </summary>
        public AzureFileInfo(AzureConnection conn, string fullName)
        {
            if (conn == null || string.IsNullOrEmpty(conn.ContainerName) || string.IsNullOrEmpty(fullName))
            {
                throw new Exception("Some parameter is null");
            }

            string container = conn.ContainerName;
            if (container.Length > fullName.Length)
            {
                throw new Exception("Some parameter is illegal.");
            }
            fullName = AzureUtility.CovertToCloudPath(fullName);
            string tmppath = fullName.TrimStart(new char[] { '/' });
            fullName = tmppath.TrimEnd(new char[] { '/' });
            if (!fullName.Substring(0, container.Length).Equals(container, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Some parameter is illegal.");
            }

            this.mConn = (DLAzureConnection)conn.Conn;
            this.mAzureConn = conn;
            this.mContainerName = container;
            this.mRelativePath = fullName.Substring(container.Length);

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

            if (fullName.Contains("/"))
            {
                string[] result = ProcessFullName(fullName);
                this.mName = result[1];
                this.mDirectoryPath = result[0];
                this.mFullName = fullName;
            }
            else
            {
                this.mName = fullName;
                this.mDirectoryPath = this.mContainerName;
                this.mFullName = fullName;
            }

            // A null property result means the blob is missing; any exception also marks it
            // missing and leaves Length at 0.
            try
            {
                this.mContainer = this.mConn.GetBlobContainer(container);
                BlobProperties property = this.mContainer.GetBlobProperties(mRelativePath);
                if (property == null)
                {
                    this.mFileLen = 0;
                    this.mExist = false;
                }
                else
                {
                    this.mFileLen = property.ContentLength;
                    this.mExist = true;
                }
            }
            catch
            {
                this.mExist = false;
            }

        }

        /// <summary>
        /// Splits at the last slash before the final segment: "docs/a/b.txt" gives ["docs/a",
        /// "b.txt"]. The regex match starts at the first slash of that trailing run, and one
        /// character is skipped to form the name.
        /// </summary>
        private string[] ProcessFullName(string fullName)
        {
            if (string.IsNullOrEmpty(fullName) || fullName.IndexOf("/") < 0)
            {
                throw new ArgumentException("Illegal file full name: " + fullName);
            }

            Regex LastPathRegex = new Regex(@"/+[^/]+$");
            int endIdx = LastPathRegex.Match(fullName).Index;

            return new string[] { fullName.Substring(0, endIdx), fullName.Substring(endIdx + 1) };
        }

        /// <summary>
        /// When a blob was found at construction and overwrite is false, returns without writing.
        /// Otherwise the whole stream becomes the blob content, and overwrite is passed on to
        /// CreateBlob. Exists and Length are not updated.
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

            BlobContents content = new BlobContents(fileStream);
            BlobProperties properties = new BlobProperties(this.mRelativePath);
            this.mContainer.CreateBlob(properties, content, overwrite);
        }

        /// <summary>
        /// Same as the stream overload, except that an empty array is rejected along with null.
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


            BlobContents content = new BlobContents(buffer);
            BlobProperties properties = new BlobProperties(this.mRelativePath);
            this.mContainer.CreateBlob(properties, content, overwrite);
        }

        /// <summary>
        /// Starts a streamed upload of StreamLenth bytes to this blob. Write sends the data and
        /// EndWrite completes it, all through the shared DLAzureConnection.
        /// </summary>
        public override void OpenWriteStream(Int64 StreamLenth)
        {
            this.mConn.CreateBlobInitialize(this.mContainerName, this.mRelativePath, StreamLenth);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            mHasEndWrite = false;
            this.mConn.Write(buffer, offset, count);
        }

        /// <summary>
        /// Calls the connection's EndWrite only if none has followed the last Write, so a repeated
        /// call does nothing.
        /// </summary>
        public override void EndWrite()
        {
            if (!mHasEndWrite)
            {
                this.mConn.EndWrite();
                mHasEndWrite = !mHasEndWrite;
            }
        }

        /// <summary>
        /// Deletes only when the container exists, then marks the file absent.
        /// </summary>
        public override void Delete()
        {
            if (this.mContainer.DoesContainerExist())
            {
                this.mContainer.DeleteBlob(this.mRelativePath);
                this.mExist = false;
            }
        }

        /// <summary>
        /// Copies to another blob in this container, then deletes the source. destFileName must be
        /// "container/name": it may start with one slash, must not end with one, and must name a
        /// blob below the container, and each violation throws. A destination equal to this blob's
        /// name, ignoring case, does nothing.
        /// </summary>
        public override void MoveTo(String destFileName, bool overwrite)
        {
            if (string.IsNullOrEmpty(destFileName))
            {
                throw new Exception("");
            }

            destFileName = AzureUtility.CovertToCloudPath(destFileName);
            if (destFileName.StartsWith("/"))
            {
                destFileName = destFileName.Substring(1);
            }
            if (destFileName.EndsWith("/"))
            {
                throw new Exception("");
            }

            if (this.mContainerName.Length > destFileName.Length)
            {
                throw new Exception("");
            }

            if (!destFileName.Substring(0, this.mContainerName.Length).Equals(this.mContainerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("");
            }

            destFileName = destFileName.Substring(this.mContainerName.Length);

            if (!string.IsNullOrEmpty(destFileName))
            {
                if (!destFileName.StartsWith("/"))
                {
                    throw new Exception("");
                }

                destFileName = destFileName.Substring(1);
                if (string.IsNullOrEmpty(destFileName))
                {
                    throw new Exception("");
                }
            }
            else
            {
                throw new Exception("");
            }
            if (mRelativePath.Equals(destFileName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Without overwrite, an existing destination makes the method return silently; if the
            // probe itself fails, the failure is ignored and the copy goes ahead.
            if (!overwrite)
            {
                try
                {
                    BlobContents content = new BlobContents(new MemoryStream());
                    BlobProperties properties = this.mContainer.GetBlobProperties(destFileName);
                    if (properties != null)
                    {
                        return;
                    }
                }
                catch { }
            }



            Stream stream = null;
            bool copied = false;

            try
            {
                mHasEndWrite = false;
                // The upload is opened first, sized from Length as read at construction; the
                // source is then read through GetItemStream.
                this.mConn.CreateBlobInitialize(this.mContainerName, destFileName, Length);
                stream = this.mConn.GetItemStream(this.mContainerName, this.mRelativePath);

                // Chunks are written until Read returns 0, so a zero-length source writes nothing
                // before EndWrite.
                byte[] buffer = new byte[64 * 1024];
                int count = 0;
                do
                {
                    count = stream.Read(buffer, 0, buffer.Length);
                    if (count > 0)
                    {
                        this.mConn.Write(buffer, 0, count);
                    }
                } while (count > 0);
                copied = true;
            }
            finally
            {
                // This cleanup also runs when the copy fails. It closes the read stream and
                // mGetResponse, then finishes the upload once, only when every chunk was copied.
                if (stream != null)
                {
                    stream.Close();
                }
                mConn.mGetResponse.Close();



                if (copied && !mHasEndWrite)
                {
                    this.mConn.EndWrite();
                    mHasEndWrite = !mHasEndWrite;
                }
            }
            // Reached only when the copy returned normally; an exception from the copy leaves the
            // source in place.
            this.Delete();
        }


        /// <summary>
        /// Same steps and checks as MoveTo, but without the final Delete, so the source stays.
        /// </summary>
        public override void CopyTo(string destFileName, bool overwrite)
        {
            if (string.IsNullOrEmpty(destFileName))
            {
                throw new Exception("");
            }

            destFileName = AzureUtility.CovertToCloudPath(destFileName);
            if (destFileName.StartsWith("/"))
            {
                destFileName = destFileName.Substring(1);
            }
            if (destFileName.EndsWith("/"))
            {
                throw new Exception("");
            }

            if (this.mContainerName.Length > destFileName.Length)
            {
                throw new Exception("");
            }

            if (!destFileName.Substring(0, this.mContainerName.Length).Equals(this.mContainerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("");
            }

            destFileName = destFileName.Substring(this.mContainerName.Length);

            if (!string.IsNullOrEmpty(destFileName))
            {
                if (!destFileName.StartsWith("/"))
                {
                    throw new Exception("");
                }

                destFileName = destFileName.Substring(1);
                if (string.IsNullOrEmpty(destFileName))
                {
                    throw new Exception("");
                }
            }
            else
            {
                throw new Exception("");
            }
            if (mRelativePath.Equals(destFileName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (!overwrite)
            {
                try
                {
                    BlobContents content = new BlobContents(new MemoryStream());
                    BlobProperties properties = this.mContainer.GetBlobProperties(destFileName);
                    if (properties != null)
                    {
                        return;
                    }
                }
                catch { }
            }

            Stream stream = null;
            bool copied = false;

            try
            {
                mHasEndWrite = false;
                this.mConn.CreateBlobInitialize(this.mContainerName, destFileName, Length);
                stream = this.mConn.GetItemStream(this.mContainerName, this.mRelativePath);

                byte[] buffer = new byte[64 * 1024];
                int count = 0;
                do
                {
                    count = stream.Read(buffer, 0, buffer.Length);
                    if (count > 0)
                    {
                        this.mConn.Write(buffer, 0, count);
                    }
                } while (count > 0);
                copied = true;
            }
            finally
            {
                // Cleanup matches the finally block of MoveTo.
                if (stream != null)
                {
                    stream.Close();
                }
                mConn.mGetResponse.Close();
                if (copied && !mHasEndWrite)
                {
                    this.mConn.EndWrite();
                    mHasEndWrite = !mHasEndWrite;
                }
            }
        }

        private static AveConLogger mLog = AveConLogger.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Downloads the whole blob into a MemoryStream and copies it into an array sized to its
        /// length. The first Read asks for 0 bytes, after which restCount holds the remaining
        /// length; an empty blob skips the loop and gives an empty array. Any failure is logged and
        /// returns null, and the buffer stream is closed in every case.
        /// </summary>
        public override byte[] ReadAllBytes()
        {
            MemoryStream reader = new MemoryStream();
            try
            {
                BlobContents blobcontent = new BlobContents(reader);
                mContainer.GetBlob(this.mRelativePath, blobcontent, false);
                reader.Position = 0;
                byte[] array = new byte[reader.Length];
                int sum = 0;
                int count = 0;
                int restCount = 0;
                while (sum != reader.Length)
                {
                    count = reader.Read(array, sum, restCount);
                    sum = sum + count;
                    restCount = (int)(reader.Length - sum);
                }

                return array;
            }
            catch (System.Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AzureFileOperation00517", ex.ToString());
                return null;
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Returns a MemoryStream holding the whole blob, positioned at 0, which the caller must
        /// close; a failure is logged and gives null.
        /// </summary>
        public override Stream ReadStream()
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                BlobContents blobcontent = new BlobContents(ms);
                mContainer.GetBlob(this.mRelativePath, blobcontent, true);
                ms.Position = 0;
                return ms;
            }
            catch (System.Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AzureFileOperation00536", ex.ToString());
                return null;
            }

        }

        public override void Refresh()
        {

        }
    }
}
