using System.Xml.XPath;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class SearchDBInfo : AgentSPDR2007DBInfo
    {
        #region Filed
        public string mXmlString = null;//used to save the xml string,which can be used to constuct the result of discover node secondary farm(it must need plan id and discover type)

        /// <summary>
        /// Ties this database to its SSP by name, the same way IndexInfo.parentSSPName does.
        /// </summary>
        public string   parentSSPName;

        public AveCrypto mAveCrypto = new AveCrypto();
        #endregion Function
    }
}
