namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;

    public class ConfigDBInfo : AgentSPDR2007DBInfo
    {
        /// <summary>
        /// Settings base on XML description for each database info.
        /// </summary>
        public string mXmlString;
        /// <summary>
        /// These are ints here, while PRBackupInfo keeps site limit and warning as strings.
        /// </summary>
        public int siteLimit;
        public int siteWarning;

        public string parentWebApp;//url of parent parentWebApp.

        /// <summary>
        /// Each instance creates its own AveCrypto object.
        /// </summary>
        private AveCrypto mAveCrypto = new AveCrypto();
        private static EvtaBex mLog;
    }
}
