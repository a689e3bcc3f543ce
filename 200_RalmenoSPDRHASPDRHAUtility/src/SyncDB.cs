/*
 * One database chosen for sync: agent, server, alias and database names, its XML description,
 * credentials and object type id. It also holds the backup type for the sync and the farm id.
 */
using System;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;
    using Ralmeno.Sms;

    [AveVersion("$Revision: 109241 $")]
    public class SyncDB
    {
        public string mAgentName;
        public string mServerName;
        public string mAliasName;
        public string mDBName;
        public string mDBInfoXml;
        public string mUserName;
        public string mPassword;
        public Ralmeno.Sms.TypeIds mType;
        public BackupType mSyncType;//Sync backuptype
        public Guid mFarmId;//farmid   
    }
}
