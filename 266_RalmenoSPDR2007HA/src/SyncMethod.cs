/*
 * Lists the sync methods: SqlMirroring is fixed at 0 and the other two follow as 1 and 2.
 */
namespace Ralmeno.SPDR2007HA
{
    [Common.AveVersionAttribute("$Revision: 106697 $")]
    public enum SyncMethod
    {
        SqlMirroring = 0,
        LogShipping,
        LogShippingFromPr
    }
}
