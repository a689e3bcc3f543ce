/*
 * Content database of an SSP admin web app; it adds site quotas, XML settings, parent web app and
 * SSP name.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;

    public class SSPAdminContentDBInfo : AgentSPDR2007DBInfo
    {
        public AveCrypto mAveCrypto;
        public string mXmlString;
        public int siteWarning;
        public int siteLimit;
        public string parentWebApp;
        public string parentSSPName;
    }
}
