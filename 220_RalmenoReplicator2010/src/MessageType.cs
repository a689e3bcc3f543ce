namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Primary and the message type sent by the Secondary
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Members have no explicit values, so each equals its position: Test is 0 and LanguageType
        /// is 27. Inserting a member mid-list renumbers every later one.
        /// </summary>
        Test,
        MappingLevelKeepAlive,
        ProcessLevelKeepAlive,
        SecondaryQuit,
        GlobalMappings,
        PreDiscover,
        FormalDiscover,
        ItemVersionsDiscover,
        StartRestore,
        StartBackup,
        PreSiteCollectionJob,
        PostSiteCollectionJob,
        
        /// <summary>
        /// If need to send to the Listener registration
        /// </summary>
        FireListenerUpdate,

        /// <summary>
        /// Secondary, the time needed to start the deletion phase
        /// </summary>
        SecondaryStartSyncDelete,
        SecondaryDelImage,
        CollectBaseFileInfos,
        EventDelete,
        EventItemMove,
        PauseSmallJob,
        ResumeSmallJob,
        ConflictReportDiscover,
        MessageFromAgentDll,
        GetSecondaryReport,
        WebLock,
        IsJobExistInSecondary,
        OffLineReport,
        LicenceRequest,
        LanguageType
    }
}
