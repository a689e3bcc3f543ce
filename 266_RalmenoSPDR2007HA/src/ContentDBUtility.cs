/*
 * An internal class whose only member is a static reference to EvtaBex.Instance.
 */
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    class ContentDBUtility
    {
        #region variable Name

        private static EvtaBex mLog = EvtaBex.Instance;
        #endregion
    }
}
