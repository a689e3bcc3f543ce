/*
 * Outcome codes for discovery: success, failure or design exception.
 */
namespace Ralmeno.Replicator
{
    public enum DiscoverResult
    {
        Success = 0,
        Failed = 1,
        DesignException = 2
    }
}
