/*
 * Declares three small enums: full or incremental backup, backup or restore action, and the role
 * in mirroring.
 */
namespace Ralmeno.SPDR2007HA
{
    public enum BackupType
    {
        Full,
        Incremental
    }
    public enum SyncAction
    {
        Backup,
        Restore
    }
    public enum SqlMirroringRole
    {
        Principal=0,//0
        Mirror,//1
        Witness
    }
}
