/*
 * Stores file content in SQL Server Remote Blob Storage by registering pools and blobs with the
 * RBS stored procedures and pointing SharePoint document rows at the new blobs. The constructor
 * loads the provider's collection and blob store ids once into a static cache that every later
 * call reads. GetOrCreateValidArchivePool asks a remote controller for the site's pool GUID and
 * registers that pool if it is not yet recorded. GenerateBlob then registers one blob in the pool
 * given to it and swaps the matching AllDocStreams row's content for the RBS blob id. Calls share
 * state through instance fields, so an instance should not be used for two operations at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Xml;

namespace Ralmeno.Arch.common
{
    public class AveRBSCreateStub
    {
        /// <summary>
        /// Connection supplied by the caller; it is used for every command here and must already be
        /// open.
        /// </summary>
        private SqlConnection mConn = null;
        private Guid mSPFileId;
        private int mInternalVersion;
        /// <summary>
        /// Store blob id handed to GenerateBlob; its XML form also supplies the blob length.
        /// </summary>
        private byte[] mBlobId;
        /// <summary>
        /// Store pool id for the pool being registered or written to; set by GenerateBlob,
        /// CreateExtenderPool and GetOrCreateValidArchivePool before the commands that read it.
        /// </summary>
        private byte[] mPoolId;
        /// <summary>
        /// Pool GUID strings for the current site, filled by GetOrCreateValidArchivePool and then
        /// sent to the controller by GetPoolGuidFromControl, so that order of calls is required.
        /// </summary>
        private List<string> mPoolIdsInDB=null;

        public int ArchiverPoolCapacity
        {
            get;
            set;
        }

        /// <summary>
        /// Provider information is fetched at once, so the connection must be usable during
        /// construction.
        /// </summary>
        public AveRBSCreateStub(SqlConnection conn)
        {
            mConn = conn;
            FetchProviderInfo();
        }

        public class AveRBSProviderInformation
        {
            public int ProviderColId;
            public Int16 ProviderId;
            public String ProviderStoreLocation;
            public byte[] ProviderPoolId;
        }

        /// <summary>
        /// Static, so it is shared by all instances: the first instance to construct fills it and
        /// later instances reuse it without querying, whatever connection they hold.
        /// </summary>
        private static AveRBSProviderInformation mProviderInfo;

        private void FetchProviderInfo()
        {
            // Once cached, no query runs again for the life of the process.
            if (mProviderInfo != null)
                return;
            AveRBSProviderInformation info = new AveRBSProviderInformation();
            //Read from RBS configure table
            SqlCommand retrieveCmd = new SqlCommand();
            retrieveCmd.Connection = mConn;
            retrieveCmd.CommandText = "SELECT collection_id FROM [mssqlrbs_resources].[rbs_internal_collections] WHERE owning_application=@CollectionName";
            retrieveCmd.Parameters.AddWithValue("@CollectionName", "Microsoft.SharePoint");
            // ExecuteScalar returns null when no collection row matches, and the int cast then
            // throws, so a missing collection stops construction.
            info.ProviderColId = (int)retrieveCmd.ExecuteScalar();
            //get blobstore id
            retrieveCmd.Parameters.Clear();
            retrieveCmd.CommandText = "SELECT blob_store_id,blob_store_location FROM [mssqlrbs_resources].[rbs_internal_blob_stores] WHERE blob_store_name=@ProviderName";
            // Looks up the blob store registered under the provider's name.
            retrieveCmd.Parameters.AddWithValue("@ProviderName", "DocAve.SP2010.Storage.RBSProvider");
            using (SqlDataReader reader = retrieveCmd.ExecuteReader())
            {
                // With no matching row, ProviderId stays 0 and ProviderStoreLocation stays null,
                // yet the object is still cached.
                if (reader.Read())
                {
                    info.ProviderId = reader.GetInt16(0);
                    info.ProviderStoreLocation = reader.GetString(1);
                }
            }
            // Assigned only after both queries finish, so a failed query leaves the cache empty
            // and the next constructor tries again.
            mProviderInfo = info;
        }

        /// <summary>
        /// Generate blob for specified file and replace it in the database
        /// </summary>
        /// <param name="fileId">file id</param>
        /// <param name="internalVersion">file version</param>
        /// <param name="blobId">blob corresponding to the file version</param>
        /// <returns>"" if action succeeded, error message otherwise</returns>
        public string GenerateBlob(Guid fileId, int internalVersion, byte[] PoolId,byte[] blobId)
        {
            // Stays empty unless a step throws; any exception, including the zero-size case below,
            // is turned into its text here rather than passed to the caller.
            String errorMsg = string.Empty;
            try
            {
                this.mPoolId = PoolId;
                this.mSPFileId = fileId;
                this.mBlobId = blobId;
                this.mInternalVersion = internalVersion;
                // Registering the blob must come first, because the blob number it returns is what
                // WriteTokenToDocStreams uses to look up the RBS blob id.
                long blobNumber = WriteBlobInformationToDB();
                if (blobNumber == -1)
                    throw new Exception("Cannot generate blob record");
                //Now write the blob token to the rbs id field
                WriteTokenToDocStreams(blobNumber);
            }
            catch (Exception e)
            {
                errorMsg = e.ToString();
            }
            return errorMsg;
        }

        private bool CheckPoolCapacity( byte[] poolId)
        {
           return true;
        }

        /// <summary>
        /// Registers mPoolId with RBS under the cached provider and collection, then marks the new
        /// pool with the given flag and a close time. Any failure is rethrown with only the inner
        /// message in the text.
        /// </summary>
        private void CreateArchivePool(bool canStoreNewBlobs) {
            using(SqlCommand cmd=new SqlCommand()){
            try
            {
                cmd.Connection = mConn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "[mssqlrbs].[rbs_sp_add_pool]";
                cmd.Parameters.AddWithValue("@blob_store_id", mProviderInfo.ProviderId);
                cmd.Parameters.AddWithValue("@store_pool_id", mPoolId);
                cmd.Parameters.AddWithValue("@collection_id", mProviderInfo.ProviderColId);
                cmd.Parameters.AddWithValue("@client_version", 0);
                cmd.Parameters.Add("@pool_id", SqlDbType.Int);
                cmd.Parameters["@pool_id"].Direction = ParameterDirection.Output;
                // The pool number comes back only through the @pool_id output parameter, which is
                // read after execution.
                cmd.ExecuteScalar();
                int poolId = (int)cmd.Parameters["@pool_id"].Value;
                //update the db
                cmd.CommandType = CommandType.Text;
                // The same command object is reused, so its parameters are cleared before it
                // becomes a text command.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@BlobStoreId", mProviderInfo.ProviderId);
                cmd.Parameters.AddWithValue("@StorePoolId", mPoolId);
                cmd.Parameters.AddWithValue("@PoolId", poolId);
                cmd.Parameters.AddWithValue("@CanStoreNewBlobs", canStoreNewBlobs);
                // Local time is written here, while WriteBlobInformationToDB writes UTC.
                cmd.Parameters.AddWithValue("@CloseTime", DateTime.Now);
                cmd.CommandText = "UPDATE [mssqlrbs_resources].[rbs_internal_pools] SET [can_store_new_blobs]=@CanStoreNewBlobs,[close_time]=@CloseTime "+
                                    "WHERE [blob_store_id]=@BlobStoreId AND [store_pool_id]=@StorePoolId AND [pool_id]=@PoolId";
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Cannot create archive pool in collection {0} for provider {1}. Exception: {2}", mProviderInfo.ProviderColId, mProviderInfo.ProviderId, e.Message));
            }
          }
        }

        /// <summary>
        /// Does the same registration as CreateArchivePool, but for a pool id passed in by the
        /// caller, which also replaces mPoolId for any later GenerateBlob call.
        /// </summary>
        public void CreateExtenderPool(byte[] poolId, bool canStoreNewBlobs)
        {
            this.mPoolId = poolId;
            using (SqlCommand cmd = new SqlCommand())
            {
                try
                {
                    cmd.Connection = mConn;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "[mssqlrbs].[rbs_sp_add_pool]";
                    cmd.Parameters.AddWithValue("@blob_store_id", mProviderInfo.ProviderId);
                    cmd.Parameters.AddWithValue("@store_pool_id", mPoolId);
                    cmd.Parameters.AddWithValue("@collection_id", mProviderInfo.ProviderColId);
                    cmd.Parameters.AddWithValue("@client_version", 0);
                    cmd.Parameters.Add("@pool_id", SqlDbType.Int);
                    cmd.Parameters["@pool_id"].Direction = ParameterDirection.Output;
                    cmd.ExecuteScalar();
                    int newPoolId = (int)cmd.Parameters["@pool_id"].Value;
                    //update the db
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@BlobStoreId", mProviderInfo.ProviderId);
                    cmd.Parameters.AddWithValue("@StorePoolId", mPoolId);
                    cmd.Parameters.AddWithValue("@PoolId", newPoolId);
                    cmd.Parameters.AddWithValue("@CanStoreNewBlobs", canStoreNewBlobs);
                    cmd.Parameters.AddWithValue("@CloseTime", DateTime.Now);
                    cmd.CommandText = "UPDATE [mssqlrbs_resources].[rbs_internal_pools] SET [can_store_new_blobs]=@CanStoreNewBlobs,[close_time]=@CloseTime " +
                                        "WHERE [blob_store_id]=@BlobStoreId AND [store_pool_id]=@StorePoolId AND [pool_id]=@PoolId";
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Cannot create archive pool in collection {0} for provider {1}. Exception: {2}", mProviderInfo.ProviderColId, mProviderInfo.ProviderId, e.Message));
                }
            }
        }

        /// <summary>
        /// Registers one blob of known length in mPoolId and returns its RBS blob number, or -1
        /// when the blob id reports a size of 0.
        /// </summary>
        private long WriteBlobInformationToDB()
        {
            long blobNumber = -1;
            // The length comes from the blob id's own "size" attribute; a value that does not
            // parse throws, and GenerateBlob reports the error.
            long size = GetFileSize();
            if (size == 0)//we just throw the exception to the administrator but not structure the data
                return -1;
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = mConn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "[mssqlrbs].[rbs_sp_register_blob]";
                cmd.Parameters.AddWithValue("@collection_id", mProviderInfo.ProviderColId);
                cmd.Parameters.AddWithValue("@blob_store_id", mProviderInfo.ProviderId);
                cmd.Parameters.AddWithValue("@store_pool_id", mPoolId);
                cmd.Parameters.AddWithValue("@store_blob_id", mBlobId);
                DateTime timenow=DateTime.Now.ToUniversalTime();//rbs schama using utc time
                cmd.Parameters.AddWithValue("@create_time", timenow);
                cmd.Parameters.AddWithValue("@length", size);
                cmd.Parameters.AddWithValue("@client_version", 0);
                cmd.Parameters.Add("@blob_number", SqlDbType.BigInt);
                cmd.Parameters["@blob_number"].Direction = ParameterDirection.Output;
                cmd.ExecuteScalar();
                // The blob number is returned through the @blob_number output parameter, as a
                // BigInt cast to long.
                blobNumber = (long)cmd.Parameters["@blob_number"].Value;
            }
            return blobNumber;
        }

        private long GetFileSize()
        {
            long size = 0;
            // Decodes the stored blob id into XML form and reads the length from its "size"
            // attribute.
            XmlElement element = AveArchConstants.RBSArchiverStoreBlobIdToXML(mBlobId);
            string str_size = element.GetAttribute("size");
            size = long.Parse(str_size);
            return size;
        }
        
        /// <summary>
        /// Converts a millisecond count to .NET ticks (100 ns each) and adds the ticks of
        /// AveArchConstants.JavaData, so 1500 gives 15,000,000 ticks, which is 1.5 seconds after
        /// that base date.
        /// </summary>
        private static DateTime ToDoNetFormat(long javaTicks)
        {
            DateTime format = new DateTime(javaTicks * 10000 + AveArchConstants.JavaData.Ticks);
            return format;
        }

       /// <summary>
       /// Gets the archive pool for the site from the controller and registers it if it is not yet in the database
       /// </summary>
       /// <param name="mSite">site whose content is archived</param>
       /// <param name="poolIdBinary">receives the pool id</param>
       /// <param name="logicalDriveId">logical drive used for the archive</param>
        public void GetOrCreateValidArchivePool(Microsoft.SharePoint.SPSite mSite, ref byte[] poolIdBinary, string logicalDriveId)
        {
            // Cleared first, so the caller never gets back a stale value if a step throws.
            poolIdBinary = null;
            //Read RBS configure table to find the current archiving pool
            SqlCommand cmd = new SqlCommand();
            SqlDataReader reader = null;
            String mBlobStoreLocation = string.Empty;
            mPoolIdsInDB = new List<string>();
            cmd.Connection = mConn;
            cmd.Parameters.Clear();
            // Throws at once when the provider's blob store row is missing.
            cmd.Parameters.AddWithValue("@ProviderName", "DocAve.SP2010.Storage.RBSProvider");
            cmd.CommandText = "SELECT blob_store_id,extended_configuration FROM [mssqlrbs_resources].[rbs_internal_blob_stores] WHERE blob_store_name = @ProviderName";
            using (reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    Int16 blobStoreId = reader.GetInt16(0);
                    mBlobStoreLocation = reader.GetValue(1).ToString();
                }
                else
                {
                    throw new Exception("Get blobStoreId failed in RBS create stub");
                }
            }//get blobstore location

            // Only pools flagged as unable to store new blobs are read, which is the flag
            // CreateArchivePool(false) writes for archive pools. The @ProviderName parameter is
            // left on the command; it is not used by this query.
            cmd.CommandText = "SELECT store_pool_id FROM [mssqlrbs_resources].[rbs_internal_pools] WHERE blob_store_id=@ProviderId AND collection_id=@CollectionId AND can_store_new_blobs=@CanStoreNewBolbs";
            cmd.Parameters.AddWithValue("@ProviderId", mProviderInfo.ProviderId);
            cmd.Parameters.AddWithValue("@CollectionId", mProviderInfo.ProviderColId);
            cmd.Parameters.AddWithValue("@CanStoreNewBolbs", false);
            using (reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    poolIdBinary=(byte[])reader.GetValue(0);
                    // Rows whose fourth byte is not 1 are skipped before any XML parsing is tried.
                    byte type = poolIdBinary[3];
                    if (type != 1)
                    {
                        poolIdBinary = null;
                        continue;                        
                    }
                    XmlElement poolXml = AveArchConstants.RBSArchiverPoolIdToXML(poolIdBinary);
                    Guid siteId = new Guid(poolXml.GetAttribute("siteID"));
                    // Only pools decoded with this site's ID are collected, as their poolGUID
                    // strings.
                    if (siteId == mSite.ID)
                    {
                        mPoolIdsInDB.Add(AveArchConstants.RBSArchiverPoolIdToXML(poolIdBinary).GetAttribute("poolGUID"));
                    }
                    else
                        poolIdBinary = null;
                }
            }
            //assume that there is at most one archive pool for a site, for future support more than one pool, we need some changes
            String returnPoolId = GetPoolGuidFromControl(1, mSite, logicalDriveId);
            // The returned value is always the 16 raw bytes of the controller's GUID; any value
            // set inside the loop above is replaced here.
            poolIdBinary = (new Guid(returnPoolId)).ToByteArray();
            // List.Contains compares strings exactly and case-sensitively, so the controller's
            // GUID text must match the stored poolGUID text character for character, or a second
            // registration is attempted.
            if (!mPoolIdsInDB.Contains(returnPoolId))
            {
                // The stored pool id combines the pool GUID and the site ID, unlike the plain GUID
                // bytes returned to the caller.
                mPoolId = AveArchConstants.ArchRBSXmlToPoolId(new Guid(returnPoolId), mSite.ID);
                CreateArchivePool(false); 
            }
        }

        /// <summary>
        /// Builds a StorePoolInfo request that describes the farm, web application, site, logical
        /// drive and the pools already in the database. It sends the request to the controller
        /// named in the local config file and returns the poolID of the first PoolInfo element in
        /// the reply.
        /// </summary>
        private string GetPoolGuidFromControl(int moduleType, Microsoft.SharePoint.SPSite mSite, String logicalDriveId)
        {
            string poolId = string.Empty;
            string controlhost = string.Empty;
            string controlPort = string.Empty;
            string installedDir = string.Empty;
            string farmName = string.Empty;
            Ralmeno.Common.AveNetwork net = null;
            try
            {
                // The FarmId attribute from the config file lands in installedDir, which is then
                // sent as farmID.
                GetFarmNameAndServerInfo(Ralmeno.Common.AveEnv.RootDir, ref farmName, ref installedDir, ref controlhost, ref controlPort);
                //Construct xml document, send to control and get result
                XmlDocument vcDoc = new XmlDocument();
                XmlElement vcElement = vcDoc.CreateElement("Request");
                vcElement.SetAttribute("type", "232");
                XmlElement infoElement = vcDoc.CreateElement("StorePoolInfo");
                infoElement.SetAttribute("option", "1");
                infoElement.SetAttribute("version", "1");
                infoElement.SetAttribute("moduleType", moduleType.ToString());
                infoElement.SetAttribute("farmName", farmName);
                infoElement.SetAttribute("farmID", installedDir);
                infoElement.SetAttribute("webAppURL", mSite.WebApplication.AlternateUrls.GetResponseUrl(Microsoft.SharePoint.Administration.SPUrlZone.Default).Uri.ToString());
                infoElement.SetAttribute("webAppID", mSite.WebApplication.Id.ToString());
                infoElement.SetAttribute("siteName", mSite.Url);
                infoElement.SetAttribute("siteID", mSite.ID.ToString());
                infoElement.SetAttribute("logicalDriveId", logicalDriveId);
                // Lists the pool GUIDs already found for this site, so mPoolIdsInDB must have been
                // filled before this call.
                foreach (string id in mPoolIdsInDB)
                {
                    XmlElement poolElement = vcDoc.CreateElement("PoolInfo");
                    poolElement.SetAttribute("poolID", id);
                    infoElement.AppendChild(poolElement);
                }
                vcElement.AppendChild(infoElement);
                vcDoc.AppendChild(vcElement);
                // The port comes from the config file as text; a value that is not an integer
                // makes int.Parse throw.
                net = Ralmeno.Common.AveNetwork.Connect(controlhost, int.Parse(controlPort));
                net.SendMessage(vcDoc.OuterXml);
                string resultXml = net.ReceiveMessage();
                //Get pool Id from control's result
                XmlDocument resultDoc = new XmlDocument();
                // With no resolver, external resources referenced by the reply are not fetched
                // while it loads.
                resultDoc.XmlResolver = null;
                resultDoc.LoadXml(resultXml);
                // Only the first PoolInfo element of the reply is used; if none exists, the
                // indexer yields null and the next line throws.
                XmlElement poolIdElement = (XmlElement)resultDoc.GetElementsByTagName("PoolInfo")[0];
                poolId = poolIdElement.GetAttribute("poolID");
            }
            catch (Exception e)
            {
                throw e;
            }
            return poolId;
        }

        /// <summary>
        /// Reads farm identity and controller address from data\VCEnv.cfg under the root directory,
        /// using the first VaultClient and VaultServer elements. If either element is missing, the
        /// method throws.
        /// </summary>
        private void GetFarmNameAndServerInfo(String rootDir, ref String farmName, ref String farmId, ref String controlhost, ref String controlPort)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(rootDir + "\\data\\VCEnv.cfg");
            XmlElement vcNode = (XmlElement)doc.GetElementsByTagName("VaultClient")[0];
            farmName = vcNode.GetAttribute("FarmName");
            farmId = vcNode.GetAttribute("FarmId");
            XmlElement vcServerNode = (XmlElement)doc.GetElementsByTagName("VaultServer")[0];
            controlhost = vcServerNode.GetAttribute("host");
            controlPort = vcServerNode.GetAttribute("port");
        }

        /// <summary>
        /// Turns a registered blob number into its RBS blob id, then writes that id into the
        /// document stream row for mSPFileId and mInternalVersion.
        /// </summary>
        private void WriteTokenToDocStreams(long blobNumber)
        {
            byte[] rbsId = null;
            //get the blob id of the registered blob
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = mConn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "[mssqlrbs].[rbs_fn_get_blob_id]";
                cmd.Parameters.AddWithValue("@collection_id", mProviderInfo.ProviderColId);
                cmd.Parameters.AddWithValue("@blob_number", blobNumber);
                cmd.Parameters.Add("@blob_id", SqlDbType.VarBinary, 64);
                // The id is read from the return value of the RBS function, limited to 64 bytes.
                cmd.Parameters["@blob_id"].Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteScalar();
                rbsId = (byte[])cmd.Parameters["@blob_id"].Value;
            }
            //replace the file content by the blob id
            using (SqlCommand updateCmd = new SqlCommand())
            {
                updateCmd.Connection = mConn;
                updateCmd.Parameters.AddWithValue("@Id", mSPFileId);
                updateCmd.Parameters.AddWithValue("@Version", mInternalVersion);
                updateCmd.Parameters.AddWithValue("@RbsId", rbsId);
                // The content is set to NULL and RbsId is set in a single statement, so the row
                // moves from inline content to its RBS reference in one step. If no row matches
                // the id and version, nothing changes and no error is raised.
                updateCmd.CommandText = "UPDATE AllDocStreams SET Content=NULL,RbsId=@RbsId WHERE Id=@Id AND InternalVersion=@Version";
                updateCmd.ExecuteNonQuery();
            }
        }
      

        public class AveRBSIDProcesser
        {
            public static byte[] ArchRBSXmlToPoolId()
            {

                Guid test = new Guid();
                byte[] binary = new byte[255];
                // Writes the same four header bytes and version byte as
                // RBSArchiverXMLToStoreBlobId.
                binary[0] = 65; binary[1] = 86; binary[2] = 69; binary[3] = 1;
                binary[4] = 1;
                // Sixteen GUID bytes go at offsets 5 to 20; the rest of the 255-byte buffer stays
                // zero.
                Array.Copy(test.ToByteArray(), 0, binary, 5, 16);
                return binary;
            }


            /// <summary>
            /// parse the original Xml sent to VC into the RBS format blod Id
            /// </summary>
            /// <param name="mediaMsg">the Xml element send originally to VC</param>
            /// <returns>the binary token with correct format, the VC version is the only part deserted</returns>
            public static byte[] RBSArchiverXMLToStoreBlobId(XmlElement mediaMsg)
            {
                // Every attribute read below must be present and parse, or the method throws.
                int driveType = int.Parse(mediaMsg.GetAttribute("logicalDriveType"));
                Guid farmGUID = new Guid(mediaMsg.GetAttribute("farmGUID"));
                Guid fileGUID = new Guid(mediaMsg.GetAttribute("fileGUID"));
                String logicalDriveId = mediaMsg.GetAttribute("logicalDriveId");
                DateTime createTime = ToDoNetFormat(long.Parse(mediaMsg.GetAttribute("createTime")));
                //readPointer may null in case it's archive pool
                Guid readPointer = Guid.Empty;
                long size = long.Parse(mediaMsg.GetAttribute("size"));
                int pointer = 0;
                byte[] binary = new byte[255];
                //Set VAVE magic number
                binary[0] = 65; binary[1] = 86; binary[2] = 69; binary[3] = 1;
                //Token version is the only token deserted by the function
                binary[4] = 1;
                //Set drive type
                binary[5] = (byte)driveType;
                // Fields then follow in sequence: farm GUID at bytes 6 to 21, file GUID at bytes
                // 22 to 37, and the logical drive id at bytes 38 to 69.
                pointer += 6;
                byte[] toBytes = farmGUID.ToByteArray();
                MergeIntoBinary(ref binary, ref toBytes,ref pointer);
                toBytes = fileGUID.ToByteArray();
                MergeIntoBinary(ref binary, ref toBytes, ref pointer);
                toBytes = System.Text.Encoding.UTF8.GetBytes(logicalDriveId);
                // Exactly 32 UTF-8 bytes are required, which fits a 32-character ASCII id. Any
                // non-ASCII character encodes to more than one byte and is rejected.
                if (toBytes.Length != 32)
                {
                    throw new Exception("Wrong logical Drive ID format");
                }
                MergeIntoBinary(ref binary, ref toBytes, ref pointer);
                toBytes = Ralmeno.Common.AveConverter.LongToBytes(createTime.Ticks);
                MergeIntoBinary(ref binary, ref toBytes, ref pointer);
                toBytes = new byte[8];//read pointer now is null
                MergeIntoBinary(ref binary, ref toBytes, ref pointer);
                toBytes = Ralmeno.Common.AveConverter.LongToBytes(size);
                MergeIntoBinary(ref binary, ref toBytes, ref pointer);
                // Every byte after the size field stays zero up to the fixed length of 255.
                return binary;
            }

            /// <summary>
            /// Copies the whole source array into the destination at position and moves position
            /// past it, so each call appends right after the one before. Array.Copy throws if the
            /// data would run past the end of the destination.
            /// </summary>
            private static void MergeIntoBinary(ref byte[] des, ref byte[] sour, ref int position)
            {
                Array.Copy(sour, 0, des, position, sour.Length);
                position += sour.Length;
            }
        }
    }
}
