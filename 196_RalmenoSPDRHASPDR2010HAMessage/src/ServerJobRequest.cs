/*
 * Bundles a job with the product and standby configs, SQL agents and the request XML.
 */
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Collections.Generic;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class ServerJobRequest
    {

        public string mRequestXml;
        public JobInfo mJobInfo;
        public ProductConfig mProductConfig;
        public StandByConfig mStandByConfig;
        public List<SQLAgentInfo> mSqlAgentInfoList;

        /// <summary>
        /// Defaults to false unless the sender sets it.
        /// </summary>
        public bool mDumpJob;        
    }
}
