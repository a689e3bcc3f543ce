using System.Xml.XPath;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class SSODBInfo : AgentSPDR2007DBInfo
    {
        #region Filed
        public string mXmlString = null;//used to save the xml string,which can be used to constuct the result of discover node secondary farm(it must need plan id and discover type)
        public string applicationManagerGroup;
        public string adminGroup;
        /// <summary>
        /// Unsigned, so negative counts cannot be held. PRBackupInfo carries the same values as
        /// strings.
        /// </summary>
        public uint purgeAuditDays;
        public uint ticketTimeoutMin;
        public string masterKey;
        #endregion

        #region Variable Name
        private AveCrypto mAveCrypto = new AveCrypto();
        #endregion
    }
}
