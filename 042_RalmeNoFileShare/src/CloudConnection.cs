/*
 * Holds the account details and the store connection for one container, built from a Hashtable
 * with the keys UserName, Password and Container. The connection is exposed as an untyped object,
 * which the file and directory classes cast back to the connection type they need. CheckContainer
 * probes whether a named container can be reached.
 */
using System;
using System.Collections;
using com.mosso.cloudfiles;
using com.mosso.cloudfiles.domain;

namespace RalmeNo.FileShare
{
    public class CloudConnection : BasicConnection
    {
        DLConnection mConn;
        private string mContainerName = string.Empty;
        private string mUserName = string.Empty;
        private string mapiKey = string.Empty;
        private UserCredentials mCredentials;
        private bool mIsConnecting;

        public object Conn
        {
            get { return mConn; }
        }

        public override bool IsConnecting
        {
            get { return mIsConnecting; }
        }

        public string ContainerName
        {
            get { return mContainerName; }
        }
        /// <summary>
        /// A key missing from parms makes ToString throw, so construction fails instead of leaving
        /// empty fields.
        /// </summary>
        public CloudConnection(Hashtable parms)
        {
            try
            {
                mUserName = parms["UserName"].ToString();
                mapiKey = parms["Password"].ToString();
                mContainerName = parms["Container"].ToString();
                mCredentials = new UserCredentials(mUserName, mapiKey);
                mConn = new DLConnection(mCredentials);
                mIsConnecting = true;
            }
            catch
            {
                throw;
            }
        }
        public override void CloseConn()
        {
        }
        /// <summary>
        /// Returns true only when the container lookup returns an object; a null result or any
        /// exception from the lookup gives false.
        /// </summary>
        public bool CheckContainer(string containerName)
        {
            Container container;
            try
            {
                container = mConn.GetContainerInformation(containerName);
                if (container != null)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
        public override string RootDir
        {
            get { throw new NotImplementedException(); }
        }
    }
}
