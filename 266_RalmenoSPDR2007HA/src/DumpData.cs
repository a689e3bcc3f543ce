/*
 * A plain record for one database dump: its server, alias, file name and path, two long sizes, an
 * id and a backup-level string.
 */
namespace Ralmeno.SPDR2007HA
{
    public class DumpData
    {
        public string mDatabaseName;
        public string mServer;
        public long mBackupFileSize;
        public long mDBFileSize;
        public string mFileName;
        public string mFileFullPath;
        public string mAliasName;
        public long mID;
        public string mBackupLevel;
    }
}
