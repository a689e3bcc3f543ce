namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;


    /// <summary>
    /// Has the same site fields as ConfigDBInfo, plus a database ID and a selection flag.
    /// </summary>
    public class ContentDBInfo : AgentSPDR2007DBInfo
    {
        /// <summary>
        /// Settings base on XML description for each database info.
        /// </summary>
        public string mXmlString;
        public int siteLimit;
        public int siteWarning;

        public string parentWebApp;//url of parent parentWebApp.

        public string mContentDBId;//记录数据库对于唯一ID,用于校验数据库是否是整个SpServer上唯一的。//To distinguish duplicate database within farm.

        public bool mSelected;//记录是否该数据库被选择准备备份其它等对象。 //Sign whether selected to use,sync,release etc. 

        /// <summary>
        /// Each instance creates its own AveCrypto object, unlike SSPAdminContentDBInfo.
        /// </summary>
        private AveCrypto mAveCrypto = new AveCrypto();
        private static EvtaBex mLog;
    }
}
