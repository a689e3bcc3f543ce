/*
 * Holds per-instance state for one content database, a string identifier and an AdminAction, plus
 * one static EvtaBex field shared by all instances.
 */
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Ralmeno.Sms.WebApplicationLevel;

namespace Ralmeno.Sms.ContentDBLevel
{
    class OrphanSitesManager
    {
        #region ===== Members =====

        private static EvtaBex mLog;
        private string mDbId;
        private AdminAction mAction;
        /// <summary>
        /// Each row pairs a table name with a clause and a composite format template using
        /// placeholders {0} to {6}.
        /// </summary>
        readonly string[,] mCorrectTableClauseMap = { { "AllDocs", "InternalVersion>0 order by DoclibRowId,InternalVersion", "{4}Select {0} FROM {1} WHERE {2} and {5} ORDER BY {3} {6};" } };

        #endregion
    }
}
