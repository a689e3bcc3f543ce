namespace Ralmeno.Replicator2010
{
    public enum MappingRunningType
    {
        /// <summary>
        /// NotRunning is 0 and the default. Complete is 3.
        /// </summary>
        NotRunning,
        Running,

        /// <summary>
        /// The need for suspension thread for the thread does not schedule the implementation of the winner
        /// </summary>
        NeedSleep,

        Complete
    }
}
