/*
 * Defines the access modes None, Backup and Restore, used by WebLock.
 */
namespace Ralmeno.Replicator
{
    public enum AccessMode : int
    {
        None = 0,
        Backup = 1,
        Restore = 2,
    }
}
