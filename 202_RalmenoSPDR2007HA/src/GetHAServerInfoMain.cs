/*
 * Declares an internal class with one static logging field and no initializer or methods.
 */
namespace Ralmeno.SPDR2007HA
{
    using Ralmeno.Common;

    [AveVersion("$Revision: 103700 $")]
    internal class GetHAServerInfoMain
    {
        private static EvtaBex mLog;
    }
}
