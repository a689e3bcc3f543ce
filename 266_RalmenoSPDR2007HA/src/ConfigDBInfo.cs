using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    /// <summary>
    /// Same shape as ContentDBInfo, except that it has no database id and no selection flag.
    /// </summary>
    public class ConfigDBInfo : AgentSPDR2007DBInfo
    {
        #region Filed
        public string mXmlString = null;//used to save the xml string,which can be used to constuct the result of discover node secondary farm(it must need plan id and discover type)
        public int siteLimit;
        public int siteWarning;
        public string parentWebApp;
        #endregion

        #region Variable Name
        private AveCrypto mAveCrypto = new AveCrypto();
        private static EvtaBex mLog = EvtaBex.Instance;
        #endregion
    }
}
