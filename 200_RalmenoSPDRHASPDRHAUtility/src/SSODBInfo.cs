namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;
    


    public class SSODBInfo: AgentSPDR2007DBInfo
    {
        /// <summary>
        /// Settings base on XML description for each database info.
        /// </summary>
        public string mXmlString;
        public string applicationManagerGroup;
        public string adminGroup;
         /// <summary>
         /// These are uint here but strings in PRBackupInfo; a negative value cannot be converted
         /// to a uint.
         /// </summary>
         public uint purgeAuditDays;
         public uint ticketTimeoutMin;
         public string masterKey;
         
        private AveCrypto mAveCrypto = new AveCrypto();
    }
}
