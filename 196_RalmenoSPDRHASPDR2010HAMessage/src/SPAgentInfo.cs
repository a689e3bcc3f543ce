/*
 * Connection details for an agent: host name and full name, port, type and version. It has two
 * credential sets, the plain one and the mNet one, each with its own user-info id.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SPAgentInfo
    {
        public string          mXmlString;
        #region  fields
        /// <summary>
        /// Public, unlike the private AveCrypto fields in the database info classes.
        /// </summary>
        public AveCrypto       mAveCrypto;
        public bool            mDefLogin;
        public bool            mDefault;
        public string          mDomain;
        public string          mUser;
        public string          mPassword;
        public string          mHost;//computer name
        public string          mHostFullName;//computer fullname
        public string          mLocation;
        public string          mNetDomain;
        public string          mNetUser;
        public string          mNetPassword;
        public int             mPort;
        public string          mType;
        public string          mVersion;
        public string          mUserInfoId;
        public string          mNetUserInfoId;
        #endregion
    }
}
