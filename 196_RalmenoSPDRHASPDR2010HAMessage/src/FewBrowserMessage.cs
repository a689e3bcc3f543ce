/*
 * HAMessage carrying one agent, a list of agents and a list of SQL alias messages.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class FewBrowserMessage : HAMessage
    {
        public SPAgentInfo mAgentInfo;
        public List<SPAgentInfo> mAgentInfoLists;
        public List<SQLAliasInfoMessage> mAlias;
    }
}
