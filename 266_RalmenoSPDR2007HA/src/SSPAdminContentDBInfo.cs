using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class SSPAdminContentDBInfo : AgentSPDR2007DBInfo
    {
        #region Filed
        /// <summary>
        /// Unlike in the other database info classes, this field is public and is not created here,
        /// so it is null until assigned.
        /// </summary>
        public AveCrypto mAveCrypto;
        public string mXmlString = null;//used to save the xml string,which can be used to constuct the result of discover node secondary farm(it must need plan id and discover type)

        public int siteWarning;
        public int siteLimit;
        public string parentWebApp;
        public string parentSSPName;
        #endregion
    }
}
