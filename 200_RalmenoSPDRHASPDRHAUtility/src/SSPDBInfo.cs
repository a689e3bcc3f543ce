namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;
    /// <summary>
    /// Adds SSP ownership fields to the base database description.
    /// </summary>
    public class SSPDBInfo: AgentSPDR2007DBInfo
    {
        /// <summary>
        /// Settings base on XML description for each database info.
        /// </summary>
        public string mXmlString;
        /// <summary>
        /// Each instance creates its own AveCrypto object.
        /// </summary>
        private AveCrypto mAveCrypto = new AveCrypto();
        public string parentSSPName;//属于的SSP Name.
        public string parentSSPAdminId;//记录属于的父SSPAdmin.
        public string parentSSPPassword;//记录登录密码,作解码密码用。
        private static EvtaBex logger;
    }
}
