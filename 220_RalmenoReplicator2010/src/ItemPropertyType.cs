/*
 * Item property kinds: Normal is zero and every other value is a single bit, so values can be
 * combined as flags.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    [AveVersion("$Revision: 122974 $")]
    public enum ItemPropertyType
    {
        Normal = 0x0000,
        Hidden = 0x0001,
        System = 0x0002,
        UserDefinedSystem = 0x0004
    }
}
