namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// standbyFarm or singleFarm
    /// </summary>
    public enum HAMode
    {
        /// <summary>
        /// UnKnown is -1, so a default HAMode is StandbyFarm, not UnKnown.
        /// </summary>
        UnKnown=-1,
        /// <summary>
        /// 对端HAFarm的模式为standbyFarm.
        /// </summary>
        StandbyFarm = 0,
        /// <summary>
        /// 对端HAFarm的模式为singleFarm.
        /// </summary>
        SingleFarm = 1
    }
}
