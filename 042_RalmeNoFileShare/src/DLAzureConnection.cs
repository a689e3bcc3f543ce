/*
 * Uploads a file to blob storage as a series of signed HTTP PUT requests, and downloads one as a
 * stream, on top of the AzureClient blob library. A caller opens an upload with
 * CreateBlobInitialize, pushes bytes through Write any number of times, and finishes with
 * EndWrite. These three share the current request, its request stream, the remaining length and
 * the list of block ids. Files above 2 MB go up as 1 MB blocks followed by a block list that joins
 * them; smaller files go up as one PUT. Each new request first collects the response of the
 * previous one, so at most one upload request is open at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;
using Ralmeno.FSDL.Common;

namespace RalmeNo.FileShare
{
    public class DLAzureConnection : AzureClient.BlobStorage
    {
        private static AveConLogger mLog = AveConLogger.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Default timeout
        /// </summary>
        public static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Default request timeout
        /// </summary>
        public static readonly TimeSpan DefaultRequestTimeOut = TimeSpan.FromMilliseconds(int.MaxValue - 1);
        /// <summary>
        /// Container lookup and listing are passed to this separately created instance.
        /// </summary>
        private AzureClient.BlobStorage mBlobStorage;
        /// <summary>
        /// Request stream of the open PUT. It is replaced whenever a new request starts and is
        /// closed when that request is ended.
        /// </summary>
        private Stream mStream;
        private AzureClient.BlobProperties mBlobProperties;
        /// <summary>
        /// Request whose body is being written. It is null when none is open, which makes
        /// EndWriteStream return at once.
        /// </summary>
        private HttpWebRequest mRequest;
        private string mContainerName;
        /// <summary>
        /// Gets or sets the m get response.
        /// </summary>
        /// <value>The m get response.</value>
        public HttpWebResponse mGetResponse;
        /// <summary>
        /// True for the block path. It is chosen once per upload in CreateBlobInitialize.
        /// </summary>
        private bool mUseSetOfBlocks;
        /// <summary>
        /// Bytes already written into the current block, from 0 up to 1048576. CreateWirteStream
        /// resets it for each new request.
        /// </summary>
        private int mCurrentBlocksLength = 0;
        /// <summary>
        /// Bytes of the file not yet written, used to size the last block.
        /// </summary>
        private long mRestLength;
        /// <summary>
        /// Ids of the blocks in upload order. EndWrite sends them in this order, so it becomes the
        /// order of the data in the blob.
        /// </summary>
        private List<string> mBlockIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="DLAzureConnection"/> class.
        /// </summary>
        /// <param name="baseUri">The base URI.</param>
        /// <param name="usePathStyleUris">if set to <c>true</c> [use path style uris].</param>
        /// <param name="accountName">Account name of the azure site.</param>
        /// <param name="base64Key">Key string.</param>
        public DLAzureConnection(Uri baseUri, bool? usePathStyleUris, string accountName, string base64Key)
            : base(baseUri, usePathStyleUris, accountName, base64Key)
        {
            // Uploads and downloads do not use this instance; they build their own requests from
            // the base class's URI, account name and key.
            mBlobStorage = AzureClient.BlobStorage.Create(baseUri, usePathStyleUris, accountName, base64Key);
        }

        /// <summary>
        /// Gets the blob container wolth the specified container name
        /// </summary>
        /// <param name="containerName">Specified the container name</param>
        /// <returns>Return blob container</returns>
        public override AzureClient.BlobContainer GetBlobContainer(string containerName)
        {
#pragma warning disable 618
            return mBlobStorage.GetBlobContainer(containerName);
#pragma warning restore 618
        }

        /// <summary>
        ///  List all blob containers
        /// </summary>
        /// <returns>blob containers</returns>
        public override IEnumerable<AzureClient.BlobContainer> ListBlobContainers()
        {
#pragma warning disable 618
            return mBlobStorage.ListBlobContainers();
#pragma warning restore 618
        }

        /// <summary>
        /// Create blob initialize.
        /// </summary>
        /// <param name="containerName">Name of the container.</param>
        /// <param name="relativePath">The relative path.</param>
        /// <param name="streamLength">Length of the stream.</param>
        public void CreateBlobInitialize(string containerName, string relativePath, long streamLength)
        {
            mBlobProperties = new AzureClient.BlobProperties(relativePath);
            mContainerName = containerName;
            mBlockIds = new List<string>();

            // The limit is 2048 * 1024 = 2,097,152 bytes, so a file of exactly that size still
            // takes the single PUT below.
            if (streamLength > 2048 * 1024)
            {
                // The id is the base64 form of the block's index as a 4-byte int, so every id in
                // one upload has the same length.
                string blockId = Convert.ToBase64String(BitConverter.GetBytes(mBlockIds.Count));
                System.Collections.Specialized.NameValueCollection dic = new System.Collections.Specialized.NameValueCollection();
                dic.Add("comp", "block");
                dic.Add("blockid", blockId);

                // The first block declares the full 1 MB, since a file on this path is larger than
                // 2 MB.
                long length = 1024 * 1024;
                this.mStream = CreateWirteStream(length, true, dic);
                // Starts at the whole size; Write subtracts each chunk it sends.
                this.mRestLength = streamLength;
                this.mUseSetOfBlocks = true;

                this.mBlockIds.Add(blockId);

                mLog.Log(JallaZa.Debug, "AzureFileOpration01433", new object[] { "Put the blob as block list, blob name: " + relativePath + ", size: " + streamLength / 1024 + "KB" });
            }
            else
            {
                // Small files are sent in one PUT whose declared length is the whole file, with no
                // block query values.
                this.mStream = CreateWirteStream(streamLength, true, null);
                this.mUseSetOfBlocks = false;
            }
        }

        /// <summary>
        /// Starts a signed PUT for the current blob and returns its open request stream. When nvc
        /// is given, its block or block-list query values are added to the request. streamLength is
        /// the length the request declares, so the caller writes exactly that many bytes before the
        /// request is ended.
        /// </summary>
        private Stream CreateWirteStream(long streamLength, bool overwrite, System.Collections.Specialized.NameValueCollection nvc)
        {
            // Ending the previous request here sends its body and checks its response before the
            // next one opens.
            EndWriteStream(this.mRequest);

            TimeSpan span = DefaultTimeout;
            byte[] key = null;
            if (this.Base64Key != null)
            {
                key = Convert.FromBase64String(this.Base64Key);
            }

            AzureClient.SharedKeyCredentials creds = new AzureClient.SharedKeyCredentials(this.AccountName, key);
            AzureClient.ResourceUriComponents components;
            Uri uri = AzureClient.Utilities.CreateRequestUri(this.BaseUri, this.UsePathStyleUris, this.AccountName, this.mContainerName, this.mBlobProperties.Name, span, nvc, out components);
            mRequest = AzureClient.DLBlobCreateRequest.CreateHttpRequestForPutBlob(uri, "PUT", this.mBlobProperties, streamLength, true, null, DefaultRequestTimeOut);

            creds.SignRequest(this.mRequest, components);
            // A new request means a new block, so its fill count starts again at zero.
            mCurrentBlocksLength = 0;

            return this.mRequest.GetRequestStream();
        }

        /// <summary>
        /// Completes a request by reading its response, accepting only 201 Created or 200 OK, and
        /// closes mStream in every case. Callers run it before reassigning mStream, so the stream
        /// closed is the one belonging to this request. Any failure, including one raised for an
        /// unexpected status, is rethrown wrapped with the text "Get the response failed".
        /// </summary>
        private void EndWriteStream(HttpWebRequest request)
        {
            if (request == null)
            {
                return;
            }

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.Created && response.StatusCode != HttpStatusCode.OK)
                    {
                        AzureClient.Utilities.ProcessUnexpectedStatusCode(response);
                    }
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Get the response failed, " + ex.Message, ex);
            }
            finally
            {
                if (mStream != null)
                {
                    mStream.Close();
                }
            }
        }

        /// <summary>
        /// Gets the item stream.
        /// </summary>
        /// <param name="ContainerName">Name of the container.</param>
        /// <param name="blobName">Name of the obj.</param>
        /// <returns></returns>
        public Stream GetItemStream(string ContainerName, string blobName)
        {
            TimeSpan span = DefaultTimeout;
            Stream stream = null;
            AzureClient.ResourceUriComponents components;
            Uri uri = AzureClient.Utilities.CreateRequestUri(this.BaseUri, this.UsePathStyleUris, this.AccountName, ContainerName, blobName, span, new System.Collections.Specialized.NameValueCollection(), out components);
            // Builds a signed GET for the named blob in the given container, which need not be the
            // container used for uploads.
            HttpWebRequest request = AzureClient.DLBlobCreateRequest.CreateHttpRequestForGetBlob(uri, "GET", null, null, DefaultRequestTimeOut);
            byte[] key = null;
            if (this.Base64Key != null)
            {
                key = Convert.FromBase64String(this.Base64Key);
            }
            AzureClient.SharedKeyCredentials creds = new AzureClient.SharedKeyCredentials(this.AccountName, key);
            creds.SignRequest(request, components);

            // The response stays open in the public mGetResponse field, because the returned
            // stream reads from it.
            mGetResponse = (HttpWebResponse)request.GetResponse();
            // For any other status that reaches this line, the method returns null.
            if (mGetResponse.StatusCode == HttpStatusCode.OK || mGetResponse.StatusCode == HttpStatusCode.PartialContent)
            {
                stream = mGetResponse.GetResponseStream();
            }
            return stream;
        }

        /// <summary>
        /// Writes the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        public void Write(byte[] buffer, int offset, int count)
        {
            if (this.mUseSetOfBlocks)
            {
                // Checks whether this chunk would overflow the 1 MB block. Example: with 1,000,000
                // bytes already in the block and count 100,000, the sum exceeds 1,048,576. So
                // 48,576 bytes fill this block, and the other 51,424 start the next one.
                if (mCurrentBlocksLength + count > 1024 * 1024) //Every block size is 1M
                {

                    int preCount = 1024 * 1024 - mCurrentBlocksLength;
                    this.mStream.Write(buffer, offset, preCount);
                    this.mStream.Flush();
                    // The rest length drops before the next request is created. That way Math.Min
                    // below sizes the final block to exactly the bytes left, for example 300,000
                    // when that is all that remains.
                    mRestLength -= preCount;

                    string blockId = Convert.ToBase64String(BitConverter.GetBytes(mBlockIds.Count));
                    System.Collections.Specialized.NameValueCollection dic = new System.Collections.Specialized.NameValueCollection();
                    dic.Add("comp", "block");
                    dic.Add("blockid", blockId);

                    // CreateWirteStream ends the full block's request and resets
                    // mCurrentBlocksLength to 0, so the += below counts only the new block.
                    this.mStream = CreateWirteStream(Math.Min(1024 * 1024, this.mRestLength), true, dic);
                    // The id was computed from the list's count before this Add, so each id's
                    // index matches its position in the list.
                    this.mBlockIds.Add(blockId);

                    int remainCount = count - preCount;  //Write the rest stream
                    this.mStream.Write(buffer, offset + preCount, remainCount);
                    this.mStream.Flush();
                    this.mCurrentBlocksLength += remainCount;
                    mRestLength -= remainCount;
                }
                else
                {
                    this.mStream.Write(buffer, offset, count);
                    this.mStream.Flush();
                    mCurrentBlocksLength += count;
                    mRestLength -= count;
                }
            }
            else
            {
                // On the single-PUT path, bytes go straight into the one request and are not
                // counted.
                this.mStream.Write(buffer, offset, count);
                this.mStream.Flush();
            }
        }

        /// <summary>
        /// Ends the write.
        /// </summary>
        public void EndWrite()
        {
            // Ends the last data request: the only one for small files, or the final block
            // otherwise.
            EndWriteStream(this.mRequest);
            // Cleared so that CreateWirteStream below finds no request to end a second time.
            this.mRequest = null;
            if (mUseSetOfBlocks)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // Builds a UTF-8 document with a BlockList root and one Block element per id,
                    // in upload order.
                    XmlTextWriter xmlWriter = new XmlTextWriter(stream, Encoding.UTF8);
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("BlockList");
                    foreach (string blockID in this.mBlockIds)
                    {
                        xmlWriter.WriteElementString("Block", blockID);
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                    xmlWriter.Flush();

                    // Rewinds the stream so the copy below sends the document from its first byte.
                    // Its full Length is the declared request length.
                    stream.Position = 0;
                    System.Collections.Specialized.NameValueCollection dic = new System.Collections.Specialized.NameValueCollection();
                    dic.Add("comp", "blocklist");
                    try
                    {
                        // This comp=blocklist PUT commits the uploaded blocks as the blob's
                        // content.
                        this.mStream = CreateWirteStream(stream.Length, true, dic);
                        AzureClient.Utilities.CopyStream(stream, this.mStream, stream.Length);
                        EndWriteStream(this.mRequest);
                        this.mRequest = null;

                        mLog.Log(JallaZa.Debug, "AzureFileOpration01618", new object[] { "Put block list successfully, block count: " + mBlockIds.Count });
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error occurred whil put block list. " + ex.Message, ex);
                    }
                    finally
                    {
                        if (this.mStream != null)
                        {
                            this.mStream.Close();
                        }
                    }
                }
            }
        }
    }
}
