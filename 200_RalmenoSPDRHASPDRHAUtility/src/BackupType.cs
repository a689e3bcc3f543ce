/*
 * Kind of database backup for a sync, with -1 when the kind is not known.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum BackupType
    {
        Unknown = -1,
        Incremental = 0,
        Full = 1
    }
}
