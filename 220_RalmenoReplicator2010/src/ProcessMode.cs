namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Process Mode
    /// </summary>
    public enum ProcessMode
    {
        /// <summary>
        /// Using normal replication of this way (both ends of Agent Agent Dumper and Loader using)
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Off-line backup Dumper (Primary end using this way)
        /// </summary>
        Dumper = 1,

        /// <summary>
        /// Off-line backupary side using this Loader (Loader)
        /// </summary>
        Loader = 2
    }

}
