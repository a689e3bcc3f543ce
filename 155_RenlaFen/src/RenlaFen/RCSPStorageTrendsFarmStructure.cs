using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Ralmeno.Common.Exceptions;
using CommonUtility20.SqlConnectionUtil;

namespace RenlaFen
{
    public sealed class RCSPStorageTrendsFarmStructure
    {
        #region Members
        /// <summary>
        /// Null until assigned; set it before any logging call.
        /// </summary>
        public static EvtaBex mLog = null;
        #endregion
    }
}
