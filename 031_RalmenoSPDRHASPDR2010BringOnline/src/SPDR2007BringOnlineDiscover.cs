/*
 * An internal class holding only one static EvtaBex instance, obtained from GetLogger for this
 * type.
 */
using Microsoft.SqlServer;

using CA = Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010BringOnlineDiscover
{
    [CA.AveVersion("$Revision: 109238 $")]
    class SPDR2007BringOnlineDiscover
    {
        #region Fields
        private static CA.EvtaBex mLog = CA.EvtaBex.GetLogger(typeof(SPDR2007BringOnlineDiscover));

        #endregion
    }
}
