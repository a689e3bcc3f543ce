/*
 * Describes a search index: its agent, parent SSP, server, alias, search database and XML text.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class IndexInfo
    {
        public string mAgentInfoType;
        public string mAgentName;       
        public string mParentSSPName;
        public string mServerName;
        public string mAliasName;
        public SearchDBInfo mSearchDBInfo;
        public string mXmlString;
    }
}
