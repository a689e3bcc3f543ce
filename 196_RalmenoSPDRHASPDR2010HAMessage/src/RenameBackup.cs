/*
 * Names a backup file with its path, database, job and server, plus a DBRequest.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class RenameBackup
    {
        public string mBackupFilePath;
        public string mBackupFileName;
        public string mDbName;
        public string mJobId;
        public string mServerName;
        public DBRequest mDBRequest;
    }
}
