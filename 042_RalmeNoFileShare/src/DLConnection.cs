/*
 * Adds streamed uploads to the cloud connection. CreateOneItem opens a request whose body stream
 * is kept in mStream, Write pushes bytes into it, and EndWrite closes the stream and checks the
 * server's answer. Calls must follow that order, and a new CreateOneItem replaces the stored
 * stream.
 */
using System;
using System.Net;
using System.IO;

using com.mosso.cloudfiles;
using com.mosso.cloudfiles.domain;
using com.mosso.cloudfiles.domain.response;
using com.mosso.cloudfiles.domain.response.Interfaces;

namespace RalmeNo.FileShare
{
    public class DLConnection : Connection
    {
        /// <summary>
        /// Create Request response entity
        /// </summary>
        private readonly DLGenerateRequestByType mRequestfactory;
        private Stream mStream;
        public DLConnection(UserCredentials userCredentials)
            : base(userCredentials)
        {
            mRequestfactory = new DLGenerateRequestByType();
        }

        public void CreateOneItem(string containerName, string remoteStorageItemName)
        {
            if (string.IsNullOrEmpty(containerName) || string.IsNullOrEmpty(remoteStorageItemName))
            {
                throw new ArgumentNullException();
            }

            DLWriteItemContent request = new DLWriteItemContent(StorageUrl, containerName, remoteStorageItemName);
            mStream = mRequestfactory.DLSubmit(request, this.AuthToken);

        }

        /// <summary>
        /// Needs CreateOneItem first, since mStream is otherwise unset; each chunk is flushed at
        /// once.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            mStream.Write(buffer, offset, count);
            mStream.Flush();
        }

        /// <summary>
        /// A response other than 201 Created, or any error while reading it, is rethrown as a plain
        /// Exception whose message is the original exception's text.
        /// </summary>
        public void EndWrite()
        {
            if (mStream != null)
            {
                mStream.Close();
            }
            try
            {
                ICloudFilesResponse response = mRequestfactory.ReturnResponse();
                if (response.StatusCode != HttpStatusCode.Created)
                {
                    throw new Exception(response.ToString());
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
    }
}
