/*
 * Connects to Azure Blob storage using the StorageAccount, AccessKey and Container entries of the
 * hashtable. The constructor builds a DLAzureConnection against a fixed endpoint. It then sets
 * IsConnecting from whether the container named by the first parsed segment of the container path
 * exists. A missing key makes ToString throw, and that exception reaches the caller.
 * CheckContainer, ContainerName and Conn rely on that connection, so the constructor must have
 * succeeded and CloseConn must not have been called yet.
 */
using System;
using System.IO;
using RalmeNo.FileShare.AzureClient;
using System.Collections;

namespace RalmeNo.FileShare
{
    public class AzureConnection : BasicConnection
    {
        private static string mStorageEndPoint = "http://blob.core.windows.net";
        private bool mExist = false;
        private bool mIsConnecting;
        private DLAzureConnection mConn;
        private string mAccountName = String.Empty;
        private string mAccountKey = String.Empty;
        private string mContainerName = String.Empty;

        public AzureConnection(Hashtable parms)
        {
            try
            {
                mAccountName = parms["StorageAccount"].ToString();
                mAccountKey = parms["AccessKey"].ToString();
                mContainerName = parms["Container"].ToString();
                mConn = new DLAzureConnection(new Uri(mStorageEndPoint), false, mAccountName, mAccountKey);
                BlobContainer container = mConn.GetBlobContainer(AzureUtility.ParseAzurePath(mContainerName)[0]);
                if (container.DoesContainerExist())
                {
                    mIsConnecting = true;                    
                }
                else
                {
                    mIsConnecting = false;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Stores the latest existence result in mExist as well as returning it.
        /// </summary>
        public bool CheckContainer(string containerName)
        {
            BlobContainer container = mConn.GetBlobContainer(containerName);
            mExist = container.DoesContainerExist();
            return mExist;
        }

        public string ContainerName
        {
            get { return mContainerName; }
        }

        public Object Conn
        {
            get { return mConn; }
        }

        public override bool IsConnecting
        {
            get { return mIsConnecting; }
        }

        public override void CloseConn()
        {
            // Only drops the reference, so a later CheckContainer call throws a
            // NullReferenceException.
            mConn = null;
        }

        public override string RootDir
        {
            get { throw new NotImplementedException(); }
        }
    }
}
