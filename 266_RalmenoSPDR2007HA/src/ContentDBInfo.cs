using System.Xml.XPath;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    #region ContentDBInfo Class
    /// <summary>
    /// One content database of a web application. WebAppInfo.childDB holds these, and parentWebApp
    /// names the owner.
    /// </summary>
    public class ContentDBInfo : AgentSPDR2007DBInfo
    {
        #region Filed
        public string mXmlString = null;//used to save the xml string,which can be used to constuct the result of discover node secondary farm(it must need plan id and discover type)

        public int siteLimit;

        public int siteWarning;
        public string parentWebApp;
        public string mContentDBId;

        /// <summary>
        /// Whether this database is included in the job.
        /// </summary>
        public bool mSelected;
        #endregion

        #region Variable Name
        private AveCrypto mAveCrypto = new AveCrypto();
        private static EvtaBex mLog = EvtaBex.Instance;
        #endregion
    }

    #endregion
}
