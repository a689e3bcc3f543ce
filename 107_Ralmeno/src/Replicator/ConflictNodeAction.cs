/*
 * Enumerates two conflict node actions: OverWrite is 0, Skip is 1.
 */
namespace Ralmeno.Replicator
{
    public enum ConflictNodeAction : int
    {
        OverWrite = 0,
        Skip = 1,
    }
}
