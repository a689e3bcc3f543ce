namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// Uses the same numbering as HAMode's StandbyFarm and SingleFarm, but has no unknown member.
    /// </summary>
    public enum SyncMode
    {
        standbyFarm = 0,//Sync DB to standbyServer.
        singleFarm = 1//Sync DB to publicServer.
    }
}
