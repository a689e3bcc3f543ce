/*
 * Declares only a static EvtaBex.Instance reference, read once when the type initializes.
 */
using System.Timers;
using System.Management;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 123961 $")]
    public class ProcessStartor
    {
        private static EvtaBex mLog = EvtaBex.Instance;

        
    }
}
