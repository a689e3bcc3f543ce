/*
 * Tells a standby-farm setup apart from a single-farm setup.
 */
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public enum SyncMode
    {
        standbyFarm,
        singleFarm
    }

}
