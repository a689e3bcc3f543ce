/*
 * Class with a parameterless constructor and no instance state, plus one static logger shared by
 * all instances.
 */
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using System.Data.SqlClient;
using System.DirectoryServices;

namespace Ralmeno.Replicator2010
{
    public class ItemMHCtrl
    {
        private static EvtaBex mLog;
        public ItemMHCtrl()
        {
        }
    }
}
