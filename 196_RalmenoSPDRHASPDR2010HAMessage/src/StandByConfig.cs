/*
 * Standby-side setup: XML text, the SQL and standby agents, the content database, and index
 * locations keyed by string in a SortedList.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class StandByConfig
    {
        public string mXmlString;
        public SQLAgentInfo mSQLAgentInfo;
        public StandbyContentDBInfo mContentDBInfo;
        public SPAgentInfo mStandbySPAgent;
        public SortedList<string, IndexLocation> mIndexLocations;
    }
}
