/*
 * Combinable bit flags choosing which account kinds a search covers; each member is a distinct
 * power of two.
 */
using System;

namespace Ralmeno.Sms
{
    [Flags]
    public enum AccountSearchFlag
    {
        None = 0,
        IncludeADUser = 1,
        IncludeADGroup = 2,
        IncludeSharePointUser = 4,
        IncludeSharePointGroup = 8,
        IncludeFormUser = 16,
        IncludeParentADGroup = 32,
        IncludeLocalUser = 64,
        IncludeLocalGroup = 128,
        DivDisAndDel = 256
    }
}
