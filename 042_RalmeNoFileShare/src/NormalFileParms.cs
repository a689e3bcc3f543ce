using System.Collections;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// The connection settings of a file share (UNC or local path): what NormalConnection reads.
    /// </summary>
    public class NormalFileParms
    {
        private string mUserName = string.Empty;
        private string mPassword = string.Empty;
        private string mRootPath = string.Empty;
        private bool mIsProfile;

        public NormalFileParms(string username, string password, string rootPath, bool isProfile)
        {
            mUserName = username;
            mPassword = password;
            mRootPath = rootPath;
            mIsProfile = isProfile;
        }

        public Hashtable ToHashtable()
        {
            Hashtable ht = new Hashtable();
            ht.Add("UserName", mUserName);
            ht.Add("Password", mPassword);
            ht.Add("RootPath", mRootPath);
            ht.Add("IsProfile", mIsProfile.ToString());
            return ht;
        }
    }
}
