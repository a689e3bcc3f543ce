using Microsoft.SqlServer;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

using CA = Ralmeno.Common;
using BU = Ralmeno.BackupRestore.Utility;
using DU = NorreZo.SP2010.SDR.Utility;
using DD = NorreZo.SP2007.BDR.Discover;
using GSI = NorreZo.SP2010.HA.MsSqlRestore2010Interface;

namespace Ralmeno.SPDRHA.SPDR2010BringOnlineDiscover
{
    [CA.AveVersion("$Revision: 109238 $")]
    class SPDR2007BringOnlineDiscover
    {
        #region Fields
        /// <summary>
        /// Keyed to this type, so its log entries stay apart from those of BringonlineDiscovery's
        /// own logger.
        /// </summary>
        private static CA.EvtaBex mLog = CA.EvtaBex.GetLogger(typeof(SPDR2007BringOnlineDiscover));

        #endregion
    }
}
