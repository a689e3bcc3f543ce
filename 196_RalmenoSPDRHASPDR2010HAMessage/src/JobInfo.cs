/*
 * Settings of one sync job: the type, method, level, mode, schedule text, transfer options,
 * throttle and export settings, log truncation and load credentials.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;


using Microsoft.SharePoint;
using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class JobInfo
    {
        public string mSPVersion;
        public bool mBringOnlineOnStandby;
        public TransferType mTransferType;
        public bool mSkipDiskCheck;
        public bool mSkipIncrDiskCheck;
        public bool mCompress;
        public int mControlSpeed;
        public bool mEncryotion;
        public string mExecutingTime;
        public string mJobId;
        public string mPlan;
        /// <summary>
        /// Status, truncate-log and type are raw ints, so no range is enforced.
        /// </summary>
        public int mStatus;
        public SyncMethod mSyncMethod;
        public SyncJobType mJobType;
        public BackupType mSyncLevel;
        public ThrottleControlInfo mThrottleControlInfo;
        /// <summary>
        /// Throttle settings can come from mThrottleControlInfo or from this wrapper, and no code
        /// in this class keeps the two in step.
        /// </summary>
        public HighAvailabilitySettingsXmlInfo mHASettingOfThrottleCtrl;
        public ExportLocation mExportLocation;
        public HighAvailabilitySettingsXmlInfo mHASettingOfExportLocation;
        public bool mThrottleControl;
        public int mTruncateLog;
        public int mType;
        public string mLoadPath;
        public string mLoadDomain;
        public string mLoadUser;
        public string mLoadPassword;
        public SyncMode mMode;
        /// <summary>
        /// Private, so other classes cannot reach it, and XmlSerializer, which handles only public
        /// members, would skip it.
        /// </summary>
        private AveCrypto mAveCrypto = null;
        public SQLMirroringMode mMirrorMode;
    }
}
