/*
 * Search database record that adds XML settings, a parent SSP name and a crypto helper.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;

    public class SearchDBInfo : AgentSPDR2007DBInfo
    {
        public string mXmlString;
        public string parentSSPName;
        public AveCrypto mAveCrypto;
    }
}
