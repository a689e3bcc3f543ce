/*
 * Settings of one SSO database: the connection, groups, audit and ticket settings, master key and
 * primary credentials, with a standby counterpart for most of them.
 */
using System.Xml.Serialization;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SSODBMessageInfo
    {
        #region MemberVariables

        public string mAdminGroup;
        public string mAgentInfoType;
        public string mAgentName;
        public string mApplicationManagerGroup;
        public string mConnection;
        public string mDBName;
        public int mDBStatus;
        public int mDBType;
        public string mEdition;
        public string mMasterKey;
        /// <summary>
        /// Audit days and ticket timeout are strings, so callers parse them before use.
        /// </summary>
        public string mPurgeAuditDays;
        public string mRecoveryModel;
        public bool mSelected;
        public string mServerName;
        public string mAliasName;
        public string mTicketTimeoutMin;
        public string mVersion;
        public string mVirtualAgent;

        /// <summary>
        /// Private and null by default, so outside classes cannot set it.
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
        /// Standby values are kept beside the primary ones, and nothing here keeps the two in step.
        /// </summary>
        public string mStandbyApplicationManagerGroup;
        public string mStandbyAdminGroup;
        public string mStandbyPurgeAuditDays;
        public string mStandbyTicketTimeoutMin;

        public SyncJobMethod mJobMethod;

        #endregion
    }

}
