using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class SSPDBInfo : AgentSPDR2007DBInfo
    {
        #region Filed
        public string mXmlString = null;//used to save the xml string,which can be used to constuct the result of discover node secondary farm(it must need plan id and discover type)

        private AveCrypto mAveCrypto = new AveCrypto();

        /// <summary>
        /// Names the owning SSP. The two fields after it carry an account and password, encrypted
        /// or not as the caller decides.
        /// </summary>
        public string parentSSPName;
        public string parentSSPAdminId;
        public string parentSSPPassword;


        private static EvtaBex logger = EvtaBex.Instance;
        #endregion
    }
}
