/*
 * Exposes a single shared logger slot for farm-structure code.
 */
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace RenlaFen
{
    public sealed class RCSPStorageTrendsFarmStructure
    {
        #region Members
        public static EvtaBex mLog = null;
        #endregion
    }
}
