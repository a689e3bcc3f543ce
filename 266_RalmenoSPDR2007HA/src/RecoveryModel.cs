/*
 * Lists the recovery models Full, BulkLogged and Simple, numbered 0 to 2 by default.
 */
namespace Ralmeno.SPDR2007HA
{
    public enum RecoveryModel
    {
        Full,
        BulkLogged,
        Simple
    }
}
