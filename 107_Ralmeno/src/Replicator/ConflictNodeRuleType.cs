/*
 * Enumerates who wins a node conflict: source, destination or latest time.
 */
namespace Ralmeno.Replicator
{
    public enum ConflictNodeRuleType : int
    {
        SourceAlwaysWins = 0,
        DestinationAlwaysWins = 1,
        LastestTimeWins = 2,
    }
}
