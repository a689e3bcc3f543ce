/*
 * A public class whose only member is a static reference to EvtaBex.Instance, set when the type
 * initializes.
 */
using System.Data.SqlClient;
using System.Management;
using System.Management.Instrumentation;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class DbUtility
    {
        #region Variable Name
        private static EvtaBex mLog = EvtaBex.Instance;
        #endregion
    }
}
