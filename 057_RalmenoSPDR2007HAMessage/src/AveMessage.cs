/*
 * Plain data carriers for HA job, validation, mirroring and transfer messages, made only of fields
 * with no methods, so nothing here validates or converts a value. Classes that derive from
 * HAMessage and take part in validation, mirror setup or transfer each expose a static MessageName
 * string. Requests nest by reference: SyncJobRequest holds a SyncJob, whose StandByConfig holds a
 * StandbyContentDBInfo, and SSPMessageInfo holds an SSPDBMessageInfo. Any unset reference field
 * stays null, so readers must check each level before going deeper.
 */
using Ralmeno.SPDRHA.SPDR2010HAMessage;
using System;
using System.Collections.Generic;

namespace Ralmeno.SPDR2007HAMessage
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

        private Ralmeno.Common.AveCrypto mAveCrypto;

        public string mXmlString;

        public string mUserName;
        public string mPassword;

        public string mStandbyUserName;
        public string mStandbyPassword;
        public string mStandbySqlAgentName;
        public string mStandbyInstanceName;


        public string mStandbyParentSSPName;
        public string mStandbyParentSSPAdminId;
        public string mStandbyParentSSPPassword;
        /// <summary>
        /// SyncJobMethod is a struct, so this field is never null; unset, its mSyncMethod holds the
        /// enum's zero value.
        /// </summary>
        public SyncJobMethod mJobMethod;
    }
    [Ralmeno.Common.AveVersionAttribute("$Revision: 103700 $")]
    public class SSPMessageInfo
    {
        public string mName;
        public SSPAdminWebAppMessage mSSPAdminWebAppInfo;
        public SSPDBMessageInfo mSSPDBInfo;
        public IndexInfo mIndexInfo;
        public string mXmlString;
        public Ralmeno.SPDR2007HA.SyncSelectedType mSelected;
    }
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

        private Ralmeno.Common.AveCrypto mAveCrypto;

        public string mXmlString;

        public string mUserName;
        public string mPassword;
    }
    [Ralmeno.Common.AveVersionAttribute("$Revision: 103700 $")]
    public class ServerInfomation
    {
        public string mServerName;
        public string mFullName;
        public string mDomain;
        public bool mIsUnc;
        public string mStagingPath;
        public long mSpace;
        /// <summary>
        /// A reference to an SQLAgentInfo; two ServerInfomation objects can share one agent, and a
        /// change made through one is seen through the other.
        /// </summary>
        public SQLAgentInfo mAgent;
    }

    public class SetUpMirror : HAMessage
    {
        public int mPort;
        public string mServer;
        public string mInstance;
        public string mJobId;
        public bool mSetupMirrorSucceed;
        public string mErrorMessage;
        /// <summary>
        /// An unset enum field holds the value zero, whether or not the enum names that value.
        /// </summary>
        public Ralmeno.SPDR2007HA.SqlMirroringRole mRole;
        public SPSAgentInfo mSPSAgentInfo;
        public SQLAgentInfo mSQLAgentInfo;
        public string mFullName;
        public string mDBName;
        /// <summary>
        /// Static and not readonly, so one string is shared by every SetUpMirror, and assigning it
        /// changes it for all of them.
        /// </summary>
        public static string MessageName = "Ralmeno.SPDR2007HAMessage.SetUpMirror";
        public string mMirrorSessionId;
        public string mMirrorIdentifer;
        public Ralmeno.SPDR2007HA.SQLMirroringMode mMirroringMode;
    }
    public class StandByConfig
    {
        public string mXmlString;
        public SQLAgentInfo mSQLAgentInfo;
        public StandbyContentDBInfo mContentDBInfo;
    }
    public class StandbyContentDBInfo
    {
        public string mXmlString;
        public string mConnection;
        public string mDBName;
        public string mServerName;
        Ralmeno.Common.AveCrypto mAveCrypto;
    }


    public class StopProcessMessage
    {
        public string mJobId;
    }

    public class SyncJob
    {
        public JobInfo mJobInfo;
        public ProductConfig mProductConfig;
        public StandByConfig mStandByConfig;
        /// <summary>
        /// Boolean is the same type as bool and defaults to false.
        /// </summary>
        public Boolean mDumpJob;
    }

    /// <summary>
    /// Being a struct, assigning a SyncJobMethod copies its mSyncMethod, so changing the copy
    /// leaves the original unchanged.
    /// </summary>
    public struct SyncJobMethod
    {
        public Ralmeno.SPDR2007HA.SyncMethod mSyncMethod;
    }
    [Ralmeno.Common.AveVersionAttribute("$Revision: 123363 $")]
    public class SyncJobRequest
    {
        public string mSyncRequestXml;
        public SyncJob mSyncJob;
    }

    /// <summary>
    /// Each member has an explicit number, so a cast to int gives a fixed value, for example
    /// (int)TaskType.ChangeMirrorRole is 19; renumbering a member changes what a stored or sent
    /// number means.
    /// </summary>
    public enum TaskType
    {
        DashBoard = 0,
        DiskFreeSpace = 1,
        GatherDashBoardInfo = 2,
        BringOfflineProduct = 3,
        Fallback = 4,
        FailoverMirrorRole = 5,
        GetContentDBWebInfo = 6,
        FewBrowser = 7,
        ClusterNode = 8,
        AddAlias = 9,
        AddLogins = 10,
        InstanceVersion = 11,
        GetSiteCollectionInfoInDB = 12,
        SaveControlAgentInfo = 13,
        RemoveControlAgentInfo = 14,
        UpdateConfigDB = 15,
        GetSqlServerInstanceList = 16,
        RecoveryDBStatus = 17,
        TurnOffRemoteDB = 18,
        ChangeMirrorRole = 19,
        GatherAliasInfo = 20,
        ProductInCluster = 21,
    }
    public class TransferMessage : HAMessage
    {
        public string mProductServer;
        public string mStandbyServer;
        public string mServerName;
        public string mDBName;
        /// <summary>
        /// An unset DateTime holds DateTime.MinValue, not null, so a start or end time that was
        /// never filled in cannot be told apart from that value by a null check.
        /// </summary>
        public DateTime mTransferStartTime;
        public DateTime mTransferEndTime;
        public string mError;
        public string mJobId;
    }

    /// <summary>
    /// Adds only its own static MessageName; every transfer field comes from TransferMessage.
    /// </summary>
    public class TransferMessageComplete : TransferMessage
    {
        public static string MessageName = "Ralmeno.SPDR2007HA.Message.TransferMessageComplete";
    }

    /// <summary>
    /// Differs from TransferMessageComplete only by the string held in its own static MessageName.
    /// </summary>
    public class TransferMessageStart : TransferMessage
    {
        public static string MessageName = "Ralmeno.SPDR2007HA.Message.TransferMessageStart";
    }
    [Ralmeno.Common.AveVersionAttribute("$Revision: 103700 $")]
    public class ValidateRequest : HAMessage
    {
        public JobInfo mJobInfo;
        public StandByConfig mStandByConfig;
        public SPSAgentInfo mSPSAgentInfo;
        /// <summary>
        /// Both a list and a single SQLAgentInfo are carried; the list is null until one is
        /// assigned.
        /// </summary>
        public List<SQLAgentInfo> mSQLAgentList;
        public SQLAgentInfo mSQLAgentInfo;
        /// <summary>
        /// Plain ints with no range check here, so any integer may be carried.
        /// </summary>
        public int mRole;
        public int mMethod;
        public static string MessageName = "Ralmeno.SPDR2007HAMessage.ValidateRequest";
    }

    public class ValidateResponse : HAMessage
    {
        string mResponse;
        public ServerInfomation mServerInfomation;
        public SQLServerInfomation mSQLServerInfomation;
        public SQLDatabases mSQLDatabases;
        public static string MessageName = "Ralmeno.SPDR2007HAMessage.ValidateResponse";
        public string mError;
        public bool mSucceed;

    }
    [Ralmeno.Common.AveVersionAttribute("$Revision: 103700 $")]
    public class WebAppMessageInfo
    {
        public string mId;
        public string mName;
        public int mType;
        public string mUrl;
        public string mVersion;

        /// <summary>
        /// Keys stay sorted by the default string comparer; SortedList throws on a null key and
        /// when Add is given a key already present.
        /// </summary>
        public SortedList<string, ContentDBMessageInfo> mContentDBInfoList;

        public string mXmlString;
        public Ralmeno.SPDR2007HA.SyncSelectedType mSelected;
        /// <summary>
        /// Like mSelected, an unset mTypeId holds the enum's zero value.
        /// </summary>
        public Ralmeno.Sms.TypeIds mTypeId;
    }
}
