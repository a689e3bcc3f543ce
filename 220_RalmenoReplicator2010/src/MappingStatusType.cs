namespace Ralmeno.Replicator2010
{
    public enum MappingStatusType
    {
        //New Primary kernel level plug-in biased line pool will be used to mark the state

        UnKnown = 0,
        /// <summary>
        /// Before the mapping is executed.
        /// Only in this state you can edit or delete.
        /// Until the mapping enters UnChanged or Changed stage, only the status of the project can be executed.
        /// Of course, you can also force the implementation of state can be no project.
        /// </summary>
        NewAdded,

        /// <summary>
        /// After the normal conditions is completed execution of mapping.
        /// Corresponding to the replicator, object to be something
        /// </summary>
        UnChanged,
        /// <summary>
        /// After the normal conditions is completed execution of mapping.
        /// Corresponding to the replicator, object to be something
        /// </summary>
        Changed,

        /// <summary>
        /// Implicitly 4, after Changed at 3. UnKnown is pinned at 0, so a default-initialised field
        /// reads as UnKnown.
        /// </summary>
        UTCFailed
    }
}
