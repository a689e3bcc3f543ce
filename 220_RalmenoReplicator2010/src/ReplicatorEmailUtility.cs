using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// SP edition Email Tool Category Summary description
    /// </summary>
    public class ReplicatorEmailUtility
    {
        /// <summary>
        /// The logger is static and shared by all instances.
        /// </summary>
        private static EvtaBex mLog;
    }
}
