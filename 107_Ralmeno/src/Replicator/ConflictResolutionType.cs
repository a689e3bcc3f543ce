/*
 * Unlike in ConflictNodeAction, OverWrite is 1 here and Skip is 0.
 */
namespace Ralmeno.Replicator
{
    public enum ConflictResolutionType : int
    {
        Skip = 0,
        OverWrite = 1,
        Merge = 2,
        Manual = 3,
    }
}
