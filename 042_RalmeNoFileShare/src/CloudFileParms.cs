/*
 * Packs a user name, password and container name into the Hashtable form that CloudConnection's
 * constructor reads.
 */
using System.Collections;

namespace RalmeNo.FileShare
{
    public class CloudFileParms
    {
        private string mUserName = string.Empty;
        private string mPassword = string.Empty;
        private string mContainer = string.Empty;

        public CloudFileParms(string username, string password, string container)
        {
            mUserName = username;
            mPassword = password;
            mContainer = container;
        }
        /// <summary>
        /// The key names must match those read by CloudConnection: UserName, Password and
        /// Container.
        /// </summary>
        public Hashtable ToHashtable()
        {
            Hashtable ht = new Hashtable();
            ht.Add("UserName", mUserName);
            ht.Add("Password", mPassword);
            ht.Add("Container", mContainer);
            return ht;
        }
    }
}
