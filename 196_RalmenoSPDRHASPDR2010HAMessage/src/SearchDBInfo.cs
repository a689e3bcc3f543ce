/*
 * A search database: the connection, status and type codes, parent SSP, server, alias and primary
 * credentials. Unlike the other database classes, it has no standby fields.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SearchDBInfo
    {
        public string mAgentInfoType;
        public string mAgentName;
        public string mConnection;
        public string mDBName;
        public int mDBStatus;
        public int mDBType;
        public string mEdition;
        public string mParentSSPName;
        public bool mSelected;
        public string mServerName;
        public string mAliasName;
        public string mVersion;
        public string mVirtualAgent;

        /// <summary>
        /// Private and null, so other classes cannot reach it.
        /// </summary>
        private Ralmeno.Common.AveCrypto mAveCrypto = null;
        public string mXmlString;
        public string mUserName;
        public string mPassword;
    }
}
