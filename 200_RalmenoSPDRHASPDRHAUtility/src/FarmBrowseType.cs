namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// Database Browse bin:FarmBrowse.exe's mode.
    /// SQLControl's dbtype.
    /// </summary>
    public enum FarmBrowseType
    {
        /// <summary>
        /// Sync is 0, so it is the default mode.
        /// </summary>
        Sync = 0, //备份备机功能
        Offline = 1,//脱机
        Online = 2//上机
    }
}
