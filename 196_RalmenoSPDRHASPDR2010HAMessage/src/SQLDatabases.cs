/*
 * Lists databases both as DatabaseInfomation and as TreeNode entries, along with the farm role and
 * standby config.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SQLDatabases
    {
        public List<DatabaseInfomation> mDatabases;
        public List<TreeNode> mDBList;
        public Ralmeno.SPDRHA.SPDRHAUtility.HAFarmRole mRole;
        public StandByConfig mStandByConfig;
        /// <summary>
        /// Static and shared across all instances.
        /// </summary>
        static EvtaBex mLog;
    }
}
