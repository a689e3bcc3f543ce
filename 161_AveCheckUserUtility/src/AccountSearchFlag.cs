/*
 * Bit flags that choose which account kinds a lookup covers, combined with OR; the bit values
 * differ from AccountType's.
 */
using System;

namespace AveCheckUserUtility
{
    [Flags]
    public enum AccountSearchFlag
    {
        None = 0,
        IncludeADUser = 0x01,
        IncludeADGroup = 0x02,
        IncludeSharePointUser = 0x04,
        IncludeSharePointGroup = 0x08,
        IncludeFormUser = 0x10,
        IncludeParentADGroup = 0x20,
        IncludeLocalUser = 0x40,
        IncludeLocalGroup = 0X80
    }
}
