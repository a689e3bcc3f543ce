/*
 * Small job kind: unknown, normal web, sub web, or real time.
 */
namespace Ralmeno.Replicator2010
{
    public enum SmallJobType
    {
        UnKnown,
        NormalWeb,
        SubWeb,
        RealTime
    }
}
