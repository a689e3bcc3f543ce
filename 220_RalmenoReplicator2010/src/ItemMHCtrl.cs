using Microsoft.SharePoint.Client;
using Ralmeno.Common;
using Ralmeno.Replicator2010.Mapping;
using Ralmeno.Replicator2010.MappingUtility.Common;
using Ralmeno.Replicator2010.MappingUtility.Secondary;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using System.Data.SqlClient;
using System.DirectoryServices;
using Ralmeno.Replicator.Reports;

namespace Ralmeno.Replicator2010
{
    public class ItemMHCtrl
    {
        private static EvtaBex mLog;
        /// <summary>
        /// Empty constructor. The only state is the static logger, so an instance carries nothing
        /// of its own.
        /// </summary>
        public ItemMHCtrl()
        {
        }
    }
}
