/*
 * One content database of an SSP admin web application: the connection, status and type codes,
 * site limits, parent names, and primary and standby credentials.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using System.Xml.Serialization;



namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SSPAdminContentDBMessage
    {
        public string mAgentInfoType;
        public string mAgentName;
        public string mConnection;
        public string mDBName;
        /// <summary>
        /// Status and type are plain ints, so any value is accepted.
        /// </summary>
        public int mDBStatus;
        public int mDBType;
        public string mEdition;
        public string mParentWebApp;
        public string mRecoveryModel;
        public bool mSelected;
        public string mServerName;
        public string mAliasName;
        /// <summary>
        /// The site limit and warning are strings, so callers parse them.
        /// </summary>
        public string mSiteLimit;
        public string mSiteWarning;
        public string mVersion;
        public string mVirtualAgent;
        public string mParentSSPName;

        /// <summary>
        /// Private and initialized to null, so outside code cannot set it.
        /// </summary>
        private Ralmeno.Common.AveCrypto mAveCrypto = null;

        public string mXmlString;
        public string mUserName;
        public string mPassword;
        public string mStandbyUserName;
        public string mStandbyPassword;
        public string mStandbySqlAgentName;
        public string mStandbyInstanceName;

        public SyncJobMethod mJobMethod;
    }
}
