/*
 * Has the same connection and credential fields as SPAgentInfo plus cache settings and a size
 * limit. The two classes share no base, so copying between them goes field by field.
 */
using System.Xml.Serialization;

using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SQLAgentInfo
    {
        public string          mXmlString;
        #region  fields
        public AveCrypto       mAveCrypto;
        public bool            mDefLogin;
        public bool            mDefault;
        public string          mDomain;
        public string          mUser;
        public string          mPassword;
        public string          mHost;
        public string          mHostFullName;
        public string          mLocation;
        public string          mNetDomain;
        public string          mNetUser;
        public string          mNetPassword;
        public int             mPort;
        public string          mType;
        public string          mVersion;
        public CacheSettingInfo mCacheInfo;
        public long mLimitSize;
        /// <summary>
        /// Static, so one log is shared by every instance and belongs to no single agent.
        /// </summary>
        static EvtaBex mLog;
        public string mUserInfoId;
        public string mNetUserInfoId;
        #endregion       
    }
}
