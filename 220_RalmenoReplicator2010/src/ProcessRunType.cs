namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// The implement types of running a process
    /// </summary>
    public enum ProcessRunType
    {
        /// <summary>
        /// Normal implementation, will first check whether to allow normal mode
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Pending
        /// </summary>
        Pause = 1,

        /// <summary>
        /// Restore implementation
        /// </summary>
        Resume = 2,

        /// <summary>
        /// Stop perform immediately, run at this point not single operation validation and paranoid
        /// </summary>
        ForceStop = 3,

        /// <summary>
        /// None is 4, not 0, so a default-initialised ProcessRunType reads as Normal, not None.
        /// </summary>
        None = 4
    }
}
