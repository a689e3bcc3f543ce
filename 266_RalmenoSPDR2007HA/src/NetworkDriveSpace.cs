/*
 * Holds only a static EvtaBex.Instance reference, set when the type initializes; it declares no
 * other members.
 */
using System.Resources;
using Ralmeno.Common;
using System.Data.SqlClient;
using System.Management;

using Ralmeno.SPDR2007HAUtility;

using System.Security.Principal;

namespace Ralmeno.SPDR2007HA
{
    public class NetworkDriveSpace
    {
        #region Fileds

        private static EvtaBex mLog = EvtaBex.Instance;
        #endregion
    }
}
