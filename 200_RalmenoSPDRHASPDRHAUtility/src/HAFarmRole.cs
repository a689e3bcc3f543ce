namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// 角色:PublicSQL,PublicSPServer,StandbySQL,StandbySPServer。
    /// </summary>
    public enum HAFarmRole
    {
        /// <summary>
        /// PublicSQLServer。
        /// </summary>
        PublicSQL=0,
        /// <summary>
        /// StandbySQLServer。
        /// </summary>
        StandbySQL=1,
        /// <summary>
        /// PublicSPServer。
        /// </summary>
        PublicSP=2,
        /// <summary>
        /// StandbySPServer
        /// </summary>
        StandbySP=3
    }
}
