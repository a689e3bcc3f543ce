namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// When unlocking said LockType
    /// </summary>
    public enum LockType
    {
        /// <summary>
        /// None is 0, so a default-initialised LockType means no lock.
        /// </summary>
        None,
        Backup,
        Restore
    }
}
