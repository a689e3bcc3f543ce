/*
 * Direction of a sync step, backup 0 or restore 1, stored as int.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum SyncAction:int
    {
        Backup=0,
        Restore=1
    }//enum end
}
