/*
 * Winner rule kinds: by agent, by time or by version.
 */
using System;

namespace Ralmeno.Replicator
{
    public enum ConflictWinnerRuleType : int
    {
        Agent = 0,
        Time = 1,
        Version = 2,
    }
}
