/*
 * Holds only a per-type EvtaBex instance and a private error string that starts empty.
 */
using System.Security.Principal;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    [AveVersion("$Revision: 115013 $")]
    internal class SSO
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(SSO));

        private static string merr = "";
    }
}
