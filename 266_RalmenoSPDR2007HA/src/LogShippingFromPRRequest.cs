/*
 * A class whose only member is a static EvtaBex.Instance reference.
 */
using Ralmeno.Common;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    public class LogShippingFromPRRequest
    {
        private static EvtaBex mLog = EvtaBex.Instance;

    }
}
