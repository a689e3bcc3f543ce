/*
 * One SSP database: the connection, status and type codes, alias, and parent SSP admin id, name
 * and password, with standby counterparts of the credentials and parent SSP details.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SSPDBMessageInfo   
    {        
        public string mAgentInfoType;
        public string mAgentName;
        public string mConnection;
        public string mDBName;
        public int mDBStatus;
        public int mDBType;
        public string mEdition;
        public string mRecoveryModel;
        public bool mSelected;
        public string mServerName;
        public string mAliasName;
        public string mVersion;
        public string mVirtualAgent;
        public string mParentSSPAdminId;
        public string mParentSSPName;
        public string mParentSSPPassword;

        /// <summary>
        /// Private and null, so XmlSerializer, which handles only public members, would skip it.
        /// </summary>
        private Ralmeno.Common.AveCrypto mAveCrypto = null;
        public string mXmlString;
        public string mUserName;
        public string mPassword;
        public string mStandbyUserName;
        public string mStandbyPassword;
        public string mStandbySqlAgentName;
        public string mStandbyInstanceName;

        /// <summary>
        /// Standby parent SSP values sit beside the primary ones, and nothing here keeps them in
        /// step.
        /// </summary>
        public string mStandbyParentSSPName;
        public string mStandbyParentSSPAdminId;
        public string mStandbyParentSSPPassword;

        public SyncJobMethod mJobMethod;
    }
}
