/*
 * Describes one dump/load run: its sync method, a staging folder and a list of DumpData entries.
 * Each entry names one database backup with its server, alias, file name and path, compressed
 * backup size, database size, id and backup level string.
 */
using System.Collections.Generic;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;

    [AveVersion("$Revision: 105526 $")]
    public class DumpLoadInfo
    {
        public SyncMethod mSyncJobType;		//HA同步的方式：LogShipping,SQLMirroring
        public List<DumpData> mDumpDatas;
        public string mStagingFolder;//temp使用。
    }
    public class DumpData
    {
        public string mDatabaseName;
        public string mServer;
        public long mBackupFileSize;//压缩存储大小。
        public long mDBFileSize;
        public string mFileName;
        public string mFileFullPath;
        public string mAliasName;
        public long mID;
        /// <summary>
        /// full or incremental.
        /// </summary>
        public string mBackupLevel;//"FULL" "Incremental"
    }
}
